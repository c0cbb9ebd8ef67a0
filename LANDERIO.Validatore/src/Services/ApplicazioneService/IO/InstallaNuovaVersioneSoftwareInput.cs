/*
 * Holds the path of the executable file to run when installing a new software version.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class InstallaNuovaVersioneSoftwareInput
    {
        public string PercorsoFileEseguibile { get; set; }
    }
}
