using System.Xml;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Parametri di input per la validazione dell'xml conforme con lo schema
    /// </summary>
    public class ValidazioneSchemaOUTInput
    {
        /// <summary>
        /// Null by default and passed to validation as it is.
        /// </summary>
        private XmlDocument _xmlInput;
        private string _xSDFile;

        /// <summary>
        /// Inizializza una nuova istanza della classe ValidazioneSchemaOUTInput
        /// </summary>
        public ValidazioneSchemaOUTInput()
        {
            _xmlInput = null;
            _xSDFile = "";
        }

        public XmlDocument XmlInput
        {
            get
            { return _xmlInput; }
            set
            { _xmlInput = value; }
        }

        public string XSDFile
        {
            get
            { return _xSDFile; }
            set
            { _xSDFile = value; }
        }
    }
}
