/*
 * Input for the log export, with settable CurrentPath, IdFlusso, File and PathDb strings.
 */
namespace LANDERIO.Validatore.Services.LogService.IO
{
    public class EsportazioneLogInput
    {
        public string CurrentPath { get; set; }
        public string IdFlusso { get; set; }
        public string File { get; set; }
        public string PathDb { get; set; }
    }
}
