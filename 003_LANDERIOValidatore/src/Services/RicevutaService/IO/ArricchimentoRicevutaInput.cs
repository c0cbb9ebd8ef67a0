/*
 * Get-only pair; ArricchimentoRicevuta copies only Base64 into the envelope's registrar data.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class ArricchimentoRicevutaInput
    {
        public string Envelope { get; }
        public string Base64 { get; }
    }
}
