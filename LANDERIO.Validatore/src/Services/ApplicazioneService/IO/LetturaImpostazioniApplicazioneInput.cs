/*
 * Input for reading application settings. The constructor stores the password, and only code in
 * the same assembly can change it afterwards.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaImpostazioniApplicazioneInput
    {
        public string Password { get; internal set; }
        public LetturaImpostazioniApplicazioneInput(string password)
        {
            Password = password;
        }
    }

}
