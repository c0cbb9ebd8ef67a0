/*
 * Result holding the local path of the downloaded file.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class ScaricaNuovaVersioneSoftwareOutput
    {
        public string PercorsoFileScaricato { get; set; }
    }

}
