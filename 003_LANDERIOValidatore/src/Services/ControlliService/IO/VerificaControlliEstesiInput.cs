/*
 * Parameters for the extended controls: CCFile, LogVal, EmployeeDLL, XSLTRuntimeDLL, a ScriptDLL
 * typed as object, Stylesheet and IndexPath. Only CurrentPath has a setter.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class VerificaControlliEstesiInput
    {
        public string CCFile { get; }
        public string LogVal { get; }
        public string EmployeeDLL { get; }
        public string XSLTRuntimeDLL { get; }
        public object ScriptDLL { get; }
        public string Stylesheet { get; }
        public string IndexPath { get; }
        public string CurrentPath { get; set; }

    }
}
