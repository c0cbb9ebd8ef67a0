/*
 * Namespace-adding input with stylesheet 006_emensnamespaces.xslt and no script object;
 * RicevutaService.AggiuntaNamespaces reads only Stylesheet and resolver values and derives its own
 * source and target paths.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public partial class AggiuntaNamespacesInput
    {
        public string XmlFileInput { get { return CurrentPath; } }
        public string Stylesheet { get { return xsltFolderPath + "\\006_emensnamespaces.xslt"; } }
        public string XmlFileOutput { get { return CurrentPath.Replace("_005_", "_006_"); } }
        public object ScriptDLL { get { return null; } }
        public string RuntimeDLLNamespace { get { return runtimeDLLNamespaceValidate; } }
    }
}
