/*
 * Carries the log file result of an extended-checks run.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class VerificaControlliEstesiOutput
    {
        public VerificaControlliEstesiOutput() { }

        public string? LogValFile { get; internal set; }
    }
}
