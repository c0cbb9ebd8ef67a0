/*
 * Input for the Emens enrichment step: the ZipFolder and TCTLFile strings.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCEmensInput
    {
        public string ZipFolder { get; }
        public string TCTLFile { get; }
    }
}
