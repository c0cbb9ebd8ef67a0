/*
 * Input for reading semantic errors from one LogValFile.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class LetturaErroriSemanticiInput
    {
        public string LogValFile { get; }
    }
}
