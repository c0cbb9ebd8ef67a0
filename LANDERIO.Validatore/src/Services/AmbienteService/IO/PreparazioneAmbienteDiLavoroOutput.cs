/*
 * Returns the prepared ConfigurazioniModel, or null when none was set.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class PreparazioneAmbienteDiLavoroOutput
    {
        public ConfigurazioniModel? ConfigurazioniModel { get; set; }
    }
}
