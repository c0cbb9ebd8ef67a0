/*
 * Exported error file as raw bytes, with its name and type.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class EsportazioneErroriOutput
    {
        public byte[] File { get; internal set; }

        public string Nome { get; internal set; }

        public string Tipo { get; internal set; }
    }
}
