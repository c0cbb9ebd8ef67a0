/*
 * Connectivity-check result. The constructor sets ConnessionePresente to false, so no connection
 * is reported until it is set.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class VerificaConnessioneInternetOutput
    {
        public bool ConnessionePresente { get; set; }
        public VerificaConnessioneInternetOutput()
        {
            ConnessionePresente = false;
        }
    }
}
