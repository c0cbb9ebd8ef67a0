/*
 * Shape of a JSON document with one update entry per platform. JsonProperty maps keys such as
 * "win32-10-prod" onto the properties. A key missing from the JSON leaves its property null.
 */
using Newtonsoft.Json;

namespace LANDERIO.Validatore.Business
{
    public class DistribuzioniSoftware
    {
        [JsonProperty(PropertyName = "win32-10-prod")]
        public Win10 win10 { get; set; }

        [JsonProperty(PropertyName = "win32-8-prod")]
        public Win8 win8 { get; set; }

        [JsonProperty(PropertyName = "win32-7-prod")]
        public Win7 win7 { get; set; }

        [JsonProperty(PropertyName = "linux-prod")]
        public Linux linux { get; set; }

        [JsonProperty(PropertyName = "darwin-prod")]
        public Darwin darwin { get; set; }
    }

    /// <summary>
    /// Fields of one platform's update: readme, x86 and x64 installers, update date and version,
    /// all kept as strings.
    /// </summary>
    public class Update
    {
        public string readme { get; set; }
        public string installx86 { get; set; }
        public string installx64 { get; set; }
        public string dataAggiornamento { get; set; }
        public string version { get; set; }
    }

    /// <summary>
    /// Empty subclasses: each platform gets its own type with the same fields.
    /// </summary>
    public class Win10 : Update{}
    public class Win8 : Update { }
    public class Win7 : Update { }
    public class Linux : Update { }
    public class Darwin : Update { }
}
