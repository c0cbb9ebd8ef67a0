/*
 * Input for the PosSportSpet matricole extraction, naming one XmlInputFile.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosSportSpetInput
    {
        public string XmlInputFile { get; }
    }
}
