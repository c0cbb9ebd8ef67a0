/*
 * Supplies a distribution URL and a password for an internet connection check; both can be set and
 * may be null.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class VerificaConnessioneInternetInput
    {
        public string? UrlDistribuzioniSoftware { get; set; }
        public string? Password { get; set; }
    }
}
