/*
 * Result of the PosPa enrichment, carrying one CCFile string.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCPosPaOutput
    {
        public string CCFile { get; }
    }
}
