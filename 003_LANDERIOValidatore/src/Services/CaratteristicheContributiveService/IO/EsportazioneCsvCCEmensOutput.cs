/*
 * Result of the Emens CSV export, returned as a File byte array.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCEmensOutput
    {
        public byte[] File { get; }
    }
}
