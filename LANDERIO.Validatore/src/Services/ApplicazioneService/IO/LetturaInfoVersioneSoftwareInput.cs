/*
 * Input for reading software version info: the distribution URL, an index path, a password and the
 * target OS. The constructor throws a plain Exception when the URL is null, empty or whitespace;
 * the message is the parameter name. The other three values are stored without checks, so
 * indexPath and password may be null.
 */
using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaInfoVersioneSoftwareInput
    {
        public string UrlDistribuzioniSoftware { get; set; }
        public string IndexPath { get; set; }
        public string Password { get; internal set; }
        public VersioneOS OS { get; set; }

        public LetturaInfoVersioneSoftwareInput(string urlDistribuzioniSoftware, string indexPath, string password, VersioneOS os)
        {
            if (string.IsNullOrWhiteSpace(urlDistribuzioniSoftware))
            {
                throw new Exception("urlDistribuzioniSoftware");
            }

            UrlDistribuzioniSoftware = urlDistribuzioniSoftware;
            IndexPath = indexPath;
            Password = password;
            OS = os;
        }
    }

}
