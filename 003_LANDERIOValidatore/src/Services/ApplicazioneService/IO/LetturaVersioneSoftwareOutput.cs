/*
 * Returns the software version that was read as the nullable string Versione.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaVersioneSoftwareOutput
    {
        public string? Versione { get; set; }
    }
}
