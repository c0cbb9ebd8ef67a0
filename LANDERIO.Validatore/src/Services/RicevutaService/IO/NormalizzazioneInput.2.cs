/*
 * Carries the paths, script object and namespace for the Normalizzazione step; the constructor
 * throws ArgumentOutOfRangeException naming the parameter for a blank xmlFileInput, stylesheet or
 * xmlFileOutput, or for a null scriptDLL.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class NormalizzazioneInput {
        /// <summary>
        /// The setters are internal, so code outside this assembly can only read the values set at
        /// construction.
        /// </summary>
        public string XmlFileInput { get; internal set; }
        public string Stylesheet { get; internal set; }
        public string XmlFileOutput { get; internal set; }
        /// <summary>
        /// Typed dynamic, so member access on it is resolved at run time and not checked by the
        /// compiler.
        /// </summary>
        public dynamic ScriptDLL { get; internal set; }
        public string RuntimeDLLNamespace { get; internal set; }

        public NormalizzazioneInput(
            string xmlFileInput,
            string stylesheet,
            string xmlFileOutput,
            dynamic scriptDLL,
            string runtimeDllNamespace
        ) {
            if (string.IsNullOrWhiteSpace(xmlFileInput)) throw new ArgumentOutOfRangeException("xmlFileInput");
            if (string.IsNullOrWhiteSpace(stylesheet)) throw new ArgumentOutOfRangeException("stylesheet");
            if (string.IsNullOrWhiteSpace(xmlFileOutput)) throw new ArgumentOutOfRangeException("xmlFileOutput");
            if (scriptDLL == null) throw new ArgumentOutOfRangeException("scriptDLL");
            if (scriptDLL == null) throw new ArgumentOutOfRangeException("runtimeDllNamespace");

            this.XmlFileInput = xmlFileInput;
            this.Stylesheet = stylesheet;
            this.XmlFileOutput = xmlFileOutput;
            this.ScriptDLL = scriptDLL;
            this.RuntimeDLLNamespace = runtimeDllNamespace;
        }
    }
}
