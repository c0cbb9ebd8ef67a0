/*
 * Result of the DecodificaRicevuta step; it declares no members, so it carries no data.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class DecodificaRicevutaOutput
    {
        public DecodificaRicevutaOutput() { }
    }
}
