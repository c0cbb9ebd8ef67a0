/*
 * Input for checking the software version: the distribution URL, a password and the target OS. A
 * null, empty or whitespace URL makes the constructor throw a plain Exception whose message is the
 * parameter name. Password and OS are stored without checks.
 */
using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class VerificaVersioneSoftwareInput
    {
        public string UrlDistribuzioniSoftware { get; set; }
        public string Password { get; internal set; }
        public VersioneOS OS { get; set; }

        public VerificaVersioneSoftwareInput(string urlDistribuzioniSoftware, string password, VersioneOS os)
        {
            if(string.IsNullOrWhiteSpace(urlDistribuzioniSoftware))
            {
                throw new Exception("urlDistribuzioniSoftware");
            }

            UrlDistribuzioniSoftware = urlDistribuzioniSoftware;
            Password = password;
            OS = os;
        }
    }
}
