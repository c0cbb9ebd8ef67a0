/*
 * Input for exporting errors: the LogValFile and InputFile strings.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class EsportazioneErroriInput
    {
        public  string LogValFile { get; }

        public string InputFile { get; }
    }


}
