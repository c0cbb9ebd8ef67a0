/*
 * Returns the Normalizzazione result as OutpathNormalizza, null until the service sets it.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class NormalizzazioneOutput {
        public FileBusiness OutpathNormalizza { get; set; }
    }
}
