/*
 * Input for saving a receipt: the UniEMPath and CartellaDestinazione strings.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class SalvaRicevutaInput
    {
        public string UniEMPath { get; }
        public string CartellaDestinazione { get; }
    }
}
