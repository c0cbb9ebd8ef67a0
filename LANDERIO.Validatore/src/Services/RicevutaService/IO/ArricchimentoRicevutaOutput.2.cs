/*
 * Result of the ArricchimentoRicevuta step; only code in the same assembly can set its Envelope.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class ArricchimentoRicevutaOutput
    {
        public string Envelope { get; internal set; }

        public ArricchimentoRicevutaOutput() { }
    }
}
