/*
 * Envelope string built by ArricchimentoRicevuta, settable only within the assembly.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class ArricchimentoRicevutaOutput
    {
        public string Envelope { get; internal set; }
    }
}
