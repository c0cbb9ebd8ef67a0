/*
 * Reports, through ConnessionePresente, whether an internet connection was found.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class VerificaConnessioneInternetOutput
    {
        public bool ConnessionePresente { get; set; }
    }
}
