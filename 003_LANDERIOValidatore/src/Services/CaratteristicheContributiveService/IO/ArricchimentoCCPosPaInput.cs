/*
 * Input for the PosPa enrichment, with the ZipFolder and TCTLFile strings.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCPosPaInput
    {
        public string ZipFolder { get; }
        public string TCTLFile { get; }
    }
}
