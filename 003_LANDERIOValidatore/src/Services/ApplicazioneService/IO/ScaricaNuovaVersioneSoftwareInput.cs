/*
 * Collects what a new-version download needs: the distribution and installer URLs, the file path
 * to download to, a password and the target OS.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class ScaricaNuovaVersioneSoftwareInput
    {
        public string? UrlDistribuzioniSoftware { get; set; }
        public string Password { get; }
        public string? UrlInstallerSoftware { get; set; }
        public string? PercorsoFileDaScaricare { get; set; }
        /// <summary>
        /// Unlike the other input classes, this OS is not nullable, so it defaults to the first
        /// VersioneOS value.
        /// </summary>
        public VersioneOS OS { get; set; }
    }
}
