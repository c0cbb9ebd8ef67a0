/*
 * Names a destination folder and a source file path for extracting controlli.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class EstrazioneControlliInput
    {
        public string CartellaDestinazioneControlli { get; }
        public string PercorsoFileOrigine { get; }
    }
}
