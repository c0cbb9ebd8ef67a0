/*
 * Groups the inputs for reading software version info: the distribution URL, index path, password
 * and target OS.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaInfoVersioneSoftwareInput
    {
        /// <summary>
        /// All of these except Password have setters, and OS may be null.
        /// </summary>
        public string? UrlDistribuzioniSoftware { get; set; }
        public string? IndexPath { get; set; }
        public string Password { get; }
        public VersioneOS? OS { get; set; }
    }
}
