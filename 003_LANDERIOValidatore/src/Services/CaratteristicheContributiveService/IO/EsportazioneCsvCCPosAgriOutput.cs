/*
 * Result of the PosAgri CSV export, exposing the file as raw bytes.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosAgriOutput
    {
        public byte[] File { get; }
    }
}
