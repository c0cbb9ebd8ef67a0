/*
 * Result of the Emens enrichment, exposing a single CCFile string.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCEmensOutput
    {
        public string CCFile { get; }
    }
}
