/*
 * Result of the PosContributive CSV export, exposing the file as raw bytes.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosContributiveOutput
    {
        public byte[] File { get; }
    }
}
