/*
 * Input for downloading a new software version: distribution URL, password, installer URL,
 * destination file path and target OS. Password has an internal setter; the other properties are
 * public.
 */
using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class ScaricaNuovaVersioneSoftwareInput
    {
        public string UrlDistribuzioniSoftware { get; set; }
        public string Password { get; internal set; }
        public string UrlInstallerSoftware { get; set; }
        public string PercorsoFileDaScaricare { get; set; }
        public VersioneOS OS { get; set; }

        public ScaricaNuovaVersioneSoftwareInput(string urlDistribuzioniSoftware, string password, string urlInstallerSoftware, string percorsoFileDaScaricare, VersioneOS os)
        {
            // Only the distribution URL is checked: null, empty or whitespace throws a plain
            // Exception carrying the parameter name. Installer URL and destination path are stored
            // as given and may be null.
            if (string.IsNullOrWhiteSpace(urlDistribuzioniSoftware))
            {
                throw new Exception("urlDistribuzioniSoftware");
            }

            UrlDistribuzioniSoftware = urlDistribuzioniSoftware;
            Password = password;
            UrlInstallerSoftware = urlInstallerSoftware;
            PercorsoFileDaScaricare = percorsoFileDaScaricare;
            OS = os;
        }
    }

}
