/*
 * Maps the remote release manifest, with one entry per platform key, each holding a version and an
 * update address.
 */
using Newtonsoft.Json;
namespace LANDERIO.ValidatoreAuto.Updater
{
    public class DistroSoftware
    {
        [JsonProperty(PropertyName = "auto-win32-x64-prod")]
        public Win win { get; set; }

        [JsonProperty(PropertyName = "auto-darwin-x64-prod")]
        public Darwin darwin { get; set; }

        [JsonProperty(PropertyName = "auto-linux-x64-prod")]
        public Linux linux { get; set; }

        /// <summary>
        /// Reports data as present only when the win entry exists with a non-blank version; the
        /// darwin and linux entries are not checked.
        /// </summary>
        internal bool DatiPresenti()
        {
            return this != null && win != null && !string.IsNullOrWhiteSpace(win.version);
        }
    }

    /// <summary>
    /// Voce del manifest per una piattaforma: versione distribuita e URL del pacchetto di aggiornamento.
    /// </summary>
    public class Win
    {
        public string version { get; set; }
        public string update { get; set; }
    }

    public class Darwin : Win { }

    public class Linux : Win { }
}
