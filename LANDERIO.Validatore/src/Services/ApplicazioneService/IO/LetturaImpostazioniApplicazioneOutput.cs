/*
 * Returns the application settings as one ConfigurazioniModel in a settable property.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaImpostazioniApplicazioneOutput
    {
        public ConfigurazioniModel ConfigurazioniModel { get; set; }

    }

}
