/*
 * Result of the PosSportSpet CSV export, exposing the file as raw bytes.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosSportSpetOutput
    {
        public byte[] File { get; }
    }
}
