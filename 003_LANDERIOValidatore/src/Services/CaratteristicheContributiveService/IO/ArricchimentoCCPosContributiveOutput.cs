/*
 * Result of the PosContributive enrichment, carrying one CCFile string.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCPosContributiveOutput
    {
        public string CCFile { get; }
    }
}
