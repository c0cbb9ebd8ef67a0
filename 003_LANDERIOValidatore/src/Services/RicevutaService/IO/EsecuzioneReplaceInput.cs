/*
 * Replace-step input for EsecuzioneReplace: reads CurrentPath, applies 002_windows.xslt and writes
 * to the same path with every "_002_" turned into "_003_"; no script object is supplied.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public partial class EsecuzioneReplaceInput
    {
        public string XmlFileInput { get { return CurrentPath; } }
        public string Stylesheet { get { return xsltFolderPath + "\\002_windows.xslt"; } }
        public string XmlFileOutput { get { return CurrentPath.Replace("_002_", "_003_"); } }
        public object ScriptDLL { get { return null; } }
        public string RuntimeDLLNamespace { get { return runtimeDLLNamespaceValidate; } }
    }
}
