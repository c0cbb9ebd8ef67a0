/*
 * Holds the exported CSV as a byte array, set only within the assembly.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosPaOutput
    {
        public byte[] File { get; internal set; }
    }
}
