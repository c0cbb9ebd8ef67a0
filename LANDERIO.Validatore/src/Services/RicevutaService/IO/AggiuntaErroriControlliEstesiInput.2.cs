/*
 * Parameter object for the AggiuntaErroriControlliEstesi step, shaped like AggiuntaContatoriInput
 * without the index path. The constructor throws ArgumentOutOfRangeException for a blank input
 * path, stylesheet or output path, or for a null script object, and stores the five arguments
 * behind internal setters.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class AggiuntaErroriControlliEstesiInput
    {
        public string XmlFileInput { get; internal set; }
        public string Stylesheet { get; internal set; }
        public string XmlFileOutput { get; internal set; }
        /// <summary>
        /// Typed dynamic, so the null check is the only check applied; member calls on it are
        /// resolved at run time by its users.
        /// </summary>
        public dynamic ScriptDLL { get; internal set; }
        public string RuntimeDLLNamespace { get; internal set; }


        public AggiuntaErroriControlliEstesiInput(string xmlFileInput, string stylesheet, string xmlFileOutput, dynamic scriptDLL, string runtimeDllNamespace)
        {
            if (String.IsNullOrWhiteSpace(xmlFileInput)) throw new ArgumentOutOfRangeException(nameof(xmlFileInput));
            if (String.IsNullOrWhiteSpace(stylesheet)) throw new ArgumentOutOfRangeException(nameof(stylesheet));
            if (String.IsNullOrWhiteSpace(xmlFileOutput)) throw new ArgumentOutOfRangeException(nameof(xmlFileOutput));
            if (scriptDLL == null) throw new ArgumentOutOfRangeException(nameof(scriptDLL));
            if (scriptDLL == null) throw new ArgumentOutOfRangeException(nameof(runtimeDllNamespace));

            XmlFileInput = xmlFileInput;
            Stylesheet = stylesheet;
            XmlFileOutput = xmlFileOutput;
            ScriptDLL = scriptDLL;
            RuntimeDLLNamespace = runtimeDllNamespace;
        }
    }
}
