using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Utility;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Aggiunta namespaces input
    /// </summary>
    public class AggiuntaNamespacesInput
    {
        private string _xmlFileInput;
        private string _stylesheet;
        private dynamic _scriptDLL;
        private string _xmlFileOutput;
        private string _runtimeDLLNamespace;

        /// <summary>
        /// Inizializza una nuova istanza della classe AggiuntaNamespacesInput
        /// </summary>
        public AggiuntaNamespacesInput()
        {
            // Empty strings and a null ScriptDLL are the defaults handed to the business call when
            // properties are not set.
            _xmlFileInput = "";
            _stylesheet = "";
            _scriptDLL = null;
            _xmlFileOutput = "";
            _runtimeDLLNamespace = "";

        }

        /// <summary>
        /// File xml
        /// </summary>
        public string XmlFileInput
        {
            get
            { return _xmlFileInput; }
            set
            { _xmlFileInput = value; }
        }

        /// <summary>
        /// Stylesheet
        /// </summary>
        public string Stylesheet
        {
            get
            { return _stylesheet; }
            set
            { _stylesheet = value; }
        }

        /// <summary>
        /// Script dinamico dell trasformazione
        /// </summary>
        public dynamic ScriptDLL
        {
            get
            { return _scriptDLL; }
            set
            { _scriptDLL = value; }
        }

        /// <summary>
        /// File xml di output
        /// </summary>
        public string XmlFileOutput
        {
            get
            { return _xmlFileOutput; }
            set
            { _xmlFileOutput = value; }
        }

        /// <summary>
        /// Namespace XSLT Runtime DLL
        /// </summary>
        public string RuntimeDLLNamespace
        {
            get
            { return _runtimeDLLNamespace; }
            set
            { _runtimeDLLNamespace = value; }
        }

    }
}
