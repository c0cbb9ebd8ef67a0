/*
 * Reports, through InstallazioneAvviata, whether the software installation was started.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class InstallaNuovaVersioneSoftwareOutput
    {
        public bool InstallazioneAvviata { get; set; }
    }
}
