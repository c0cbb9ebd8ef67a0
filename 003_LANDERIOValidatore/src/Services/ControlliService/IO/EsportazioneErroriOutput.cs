/*
 * Exported errors: the file bytes together with its Nome and Tipo strings.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class EsportazioneErroriOutput
    {
        public byte[] File { get; }

        public string Nome { get; }
        public string Tipo { get; }

    }
}
