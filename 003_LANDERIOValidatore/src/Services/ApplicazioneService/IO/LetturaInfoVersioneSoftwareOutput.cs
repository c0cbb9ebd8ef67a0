/*
 * Holds the version details that were read, all as nullable strings: the version, operating
 * system, controls version and update date.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaInfoVersioneSoftwareOutput
    {
        public string? Versione { get; set; }
        public string? SistemaOperativo { get; set; }
        public string? VersioneControlliSoftware { get; set; }
        /// <summary>
        /// This is a string and not a DateTime, so any date parsing happens outside this class.
        /// </summary>
        public string? DataAggiornamento { get; set; }
    }
}
