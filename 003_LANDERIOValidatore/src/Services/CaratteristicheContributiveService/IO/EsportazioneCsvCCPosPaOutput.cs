/*
 * Result of the PosPa CSV export, exposing the file as raw bytes.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosPaOutput
    {
        public byte[] File { get; }
    }
}
