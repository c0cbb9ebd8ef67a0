/*
 * Input for the counter-adding step: the file at CurrentPath is transformed by the syntax-check
 * stylesheet into the same path with every "_001_" turned into "_002_", e.g. a_001_b.xml becomes
 * a_002_b.xml.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public partial class AggiuntaContatoriInput
    {
        public string XmlFileInput { get { return CurrentPath; } }
        public string Stylesheet { get { return xsltFolderPath + "\\001_controlli_sintattici.xslt"; } }
        public string XmlFileOutput { get { return CurrentPath.Replace("_001_", "_002_"); } }
        /// <summary>
        /// Each read builds a new script object from the current paths.
        /// </summary>
        public object ScriptDLL { get { return new AggiuntaContatoriScript(CurrentPath, WorkingPath, IndexPath); } }
        public string RuntimeDLLNamespace { get { return runtimeDLLNamespaceValidate; } }
        public string IndexPath { get; private set; }
    }
}
