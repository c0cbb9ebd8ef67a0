/*
 * Result flag telling whether installation of the new version was started.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class InstallaNuovaVersioneSoftwareOutput
    {
        public bool InstallazioneAvviata { get; set; }
    }
}
