/*
 * Carries the distribution URL, password and a non-nullable target OS for a software version
 * check.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class VerificaVersioneSoftwareInput
    {
        public string? UrlDistribuzioniSoftware { get; set; }
        public string Password { get; }
        public VersioneOS OS { get; set; }
    }
}
