/*
 * Result carrying the software version as a single string.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaVersioneSoftwareOutput
    {
        public string Versione { get; set; }
    }
}
