/*
 * Returns the version that was checked, whether it is valid, and an installer URL.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class VerificaVersioneSoftwareOutput
    {
        public string? Versione { get; set; }
        public bool VersioneValida { get; set; }
        public string? UrlInstaller { get; set; }
    }
}
