/*
 * Result of the normalization, held as a FileBusiness in OutpathNormalizza.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class NormalizzazioneOutput
    {
        public FileBusiness OutpathNormalizza { get; set; }

    }
}
