/*
 * Holds the inputs of the AggiuntaContatori step as a parameter object. The constructor rejects a
 * blank input path, stylesheet or output path and a null script object, then stores all six
 * arguments in properties with internal setters, so code outside this assembly can only read them.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class AggiuntaContatoriInput
    {
        public string XmlFileInput { get; internal set; }
        public string Stylesheet { get; internal set; }
        public string XmlFileOutput { get; internal set; }
        /// <summary>
        /// Declared dynamic, so any non-null object is accepted and its members are bound only when
        /// a later step calls them.
        /// </summary>
        public dynamic ScriptDLL { get; internal set; }
        public string RuntimeDLLNamespace { get; internal set; }
        public string IndexPath { get; internal set; }

        /// <summary>
        /// E' responsabilità del chiamante recuperare l'indexPath e inviarlo qui
        /// </summary>
        public AggiuntaContatoriInput(string xmlFileInput, string stylesheet, string xmlFileOutput, dynamic scriptDLL, string runtimeDllNamespace, string indexPath)
        {
            if (String.IsNullOrWhiteSpace(xmlFileInput)) throw new ArgumentOutOfRangeException(nameof(xmlFileInput));
            if (String.IsNullOrWhiteSpace(stylesheet)) throw new ArgumentOutOfRangeException(nameof(stylesheet));
            if (String.IsNullOrWhiteSpace(xmlFileOutput)) throw new ArgumentOutOfRangeException(nameof(xmlFileOutput));
            if (scriptDLL == null) throw new ArgumentOutOfRangeException(nameof(scriptDLL));
            if (scriptDLL == null) throw new ArgumentOutOfRangeException(nameof(runtimeDllNamespace));
            // A blank indexPath raises NoNullAllowedException instead of
            // ArgumentOutOfRangeException, so callers that catch only the latter will not handle
            // this case.
            if (String.IsNullOrWhiteSpace(indexPath)) throw new System.Data.NoNullAllowedException(nameof(indexPath));
            
            XmlFileInput = xmlFileInput;
            Stylesheet = stylesheet;
            XmlFileOutput = xmlFileOutput;
            ScriptDLL = scriptDLL;
            RuntimeDLLNamespace = runtimeDllNamespace;
            IndexPath = indexPath;
        }
    }
}
