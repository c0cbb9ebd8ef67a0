/*
 * Result of the extended controls, naming the produced LogValFile.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class VerificaControlliEstesiOutput
    {
        public string LogValFile { get; }
    }
}
