/*
 * Returns the application settings that were read as a ConfigurazioniModel, or null when none was
 * set.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaImpostazioniApplicazioneOutput
    {
        public ConfigurazioniModel? ConfigurazioniModel { get; set; }
    }
}
