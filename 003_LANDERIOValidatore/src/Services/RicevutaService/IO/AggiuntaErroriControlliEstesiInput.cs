/*
 * Extended-checks input with stylesheet 004_controlli_estesi.xslt and no script object;
 * RicevutaService.AggiuntaErroriControlliEstesi reads only Stylesheet, ScriptDLL and
 * RuntimeDLLNamespace, building its own paths from WorkingPath.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public partial class AggiuntaErroriControlliEstesiInput
    {
        public string XmlFileInput { get { return CurrentPath; } }
        public string Stylesheet { get { return xsltFolderPath + "\\004_controlli_estesi.xslt"; } }
        public string XmlFileOutput { get { return CurrentPath.Replace("_003_", "_004_"); } }
        public object ScriptDLL { get { return null; } }
        public string RuntimeDLLNamespace { get { return runtimeDLLNamespaceValidate; } }
    }
}
