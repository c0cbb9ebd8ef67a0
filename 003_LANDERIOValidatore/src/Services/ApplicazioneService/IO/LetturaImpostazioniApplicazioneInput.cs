/*
 * Holds the Password for reading application settings; callers can only read it.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaImpostazioniApplicazioneInput
    {
        public string Password { get; }
    }
}
