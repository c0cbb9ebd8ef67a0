/*
 * Input for the PosContributive enrichment: the ZipFolder and TCTLFile strings only.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCPosContributiveInput
    {
        public string ZipFolder { get; }
        public string TCTLFile { get; }
    }
}
