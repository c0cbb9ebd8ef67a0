/*
 * Returns the path of the downloaded file, or null when none was set.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class ScaricaNuovaVersioneSoftwareOutput
    {
        public string? PercorsoFileScaricato { get; set; }
    }
}
