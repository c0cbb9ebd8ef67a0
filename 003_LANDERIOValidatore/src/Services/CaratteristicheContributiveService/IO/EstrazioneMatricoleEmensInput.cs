/*
 * Input for the Emens matricole extraction, naming a single XmlInputFile.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricoleEmensInput
    {
        public string XmlInputFile { get; }
    }
}
