using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Utility;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Parametri di input per l'aggiunta dei contatori
    /// </summary>
    public class AggiuntaContatoriInput
    {
        private string _xmlFileInput;
        private string _stylesheet;
        private dynamic _scriptDLL;
        private string _xmlFileOutput;
        private string _runtimeDLLNamespace;
        private string _indexPath;

        /// <summary>
        /// Inizializza una nuova istanza della classe AggiuntaContatoriInput
        /// </summary>
        public AggiuntaContatoriInput()
        {
            // Strings start empty and ScriptDLL starts null, so an unset property reaches the
            // business call as "" or null.
            _xmlFileInput = "";
            _stylesheet = "";
            _scriptDLL = null;
            _xmlFileOutput = "";
            _runtimeDLLNamespace = "";
            _indexPath = "";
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

        /// <summary>
        /// Passed only to the counter step, together with the other transform parameters.
        /// </summary>
        public string IndexPath
        {
            get
            { return _indexPath; }
            set
            { _indexPath = value; }
        }
    }
}
