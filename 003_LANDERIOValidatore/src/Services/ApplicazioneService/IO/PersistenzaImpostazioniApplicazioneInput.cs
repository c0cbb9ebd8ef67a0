/*
 * Wraps the ConfigurazioniModel to persist as application settings; the model may be null.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class PersistenzaImpostazioniApplicazioneInput
    {
        public ConfigurazioniModel? ConfigurazioniModel { get; set; }
    }
}
