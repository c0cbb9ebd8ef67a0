/*
 * Input for checking internet connectivity against the distribution URL, with a password. The
 * constructor throws a plain Exception naming urlDistribuzioniSoftware when that URL is null,
 * empty or whitespace.
 */
using System;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class VerificaConnessioneInternetInput
    {
        public string UrlDistribuzioniSoftware { get; set; }
        public string Password { get; set; }

        public VerificaConnessioneInternetInput(string urlDistribuzioniSoftware, string password)
        {
            if (string.IsNullOrWhiteSpace(urlDistribuzioniSoftware))
            {
                throw new Exception("urlDistribuzioniSoftware");
            }

            UrlDistribuzioniSoftware = urlDistribuzioniSoftware;
            Password = password;
        }
    }
}
