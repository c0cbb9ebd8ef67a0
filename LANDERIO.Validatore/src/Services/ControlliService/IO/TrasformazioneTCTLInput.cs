/*
 * Carries the arguments for the TCTL transformation: input and output XML paths, the stylesheet, a
 * script assembly object and a runtime namespace. The constructor checks them in parameter order
 * and throws ArgumentOutOfRangeException naming the first bad one.
 */
using System;
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class TrasformazioneTCTLInput
    {
        public string XmlFileInput { get; internal set; }

        public string Stylesheet { get; internal set; }

        public string XmlFileOutput { get; internal set; }

        /// <summary>
        /// Typed dynamic, so member access on it is resolved only at run time, inside the business
        /// layer.
        /// </summary>
        public dynamic ScriptDLL { get; internal set; }

        public string RuntimeDLLNamespace { get; internal set; }

        /// <summary>
        /// The three paths must be non-blank, while scriptDLL and runtimeDllNamespace are only
        /// checked for null, so an empty namespace string is accepted.
        /// </summary>
        public TrasformazioneTCTLInput(string xmlFileInput, string stylesheet, string xmlFileOutput, dynamic scriptDLL, string runtimeDllNamespace)
        {
            if (string.IsNullOrWhiteSpace(xmlFileInput))
            {
                throw new ArgumentOutOfRangeException(nameof(xmlFileInput));
            }
            if (string.IsNullOrWhiteSpace(stylesheet))
            {
                throw new ArgumentOutOfRangeException(nameof(stylesheet));
            }
            if (string.IsNullOrWhiteSpace(xmlFileOutput))
            {
                throw new ArgumentOutOfRangeException(nameof(xmlFileOutput));
            }
            if (scriptDLL == null)
            {
                throw new ArgumentOutOfRangeException(nameof(scriptDLL));
            }
            if (runtimeDllNamespace == null)
            {
                throw new ArgumentOutOfRangeException(nameof(runtimeDllNamespace));
            }
            XmlFileInput = xmlFileInput;
            Stylesheet = stylesheet;
            XmlFileOutput = xmlFileOutput;
            ScriptDLL = scriptDLL;
            RuntimeDLLNamespace = runtimeDllNamespace;
        }
    }
}
