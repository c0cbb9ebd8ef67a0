/*
 * Input for the PosContributive matricole extraction, naming one XmlInputFile.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosContributiveInput
    {
        public string XmlInputFile { get; }
    }
}
