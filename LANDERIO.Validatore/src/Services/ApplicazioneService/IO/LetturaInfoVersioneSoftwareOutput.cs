/*
 * Flattens an InfoVersioneSoftwareModel into four strings: version, operating system,
 * software-controls version and update date. The constructor copies each field as it is. It reads
 * info without a null check, so a null model throws NullReferenceException.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaInfoVersioneSoftwareOutput
    {
        public string Versione { get; set; }
        public string SistemaOperativo { get; set; }
        public string VersioneControlliSoftware { get; set; }
        public string DataAggiornamento { get; set; }

        public LetturaInfoVersioneSoftwareOutput(InfoVersioneSoftwareModel info)
        {
            Versione = info.Versione;
            SistemaOperativo = info.SistemaOperativo;
            VersioneControlliSoftware = info.VersioneControlliSoftware;
            DataAggiornamento = info.DataAggiornamento;
        }
    }
}
