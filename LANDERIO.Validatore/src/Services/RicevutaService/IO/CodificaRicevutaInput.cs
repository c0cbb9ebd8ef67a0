namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Parametri di input per la codifica della ricevuta
    /// </summary>
    public class CodificaRicevutaInput
    {
        private string _envelope;
        private string _xmlInput;
        private string _fileOutput;
        /// <summary>
        /// Used only to read the application settings when a backup is made; the service does not
        /// check it.
        /// </summary>
        private string _password;

        /// <summary>
        /// Inizializza una nuova istanza della classe CodificaRicevutaInput
        /// </summary>
        public CodificaRicevutaInput()
        {
            // Every value defaults to empty; the service passes them on without checking them.
            _envelope = "";
            _xmlInput = "";
            _fileOutput = "";
            _password = "";
        }

        /// <summary>
        /// Envelope da codificare
        /// </summary>
        public string Envelope
        {
            get { return _envelope; }
            set { _envelope = value; }
        }

        /// <summary>
        /// File di input da usare nella codifica
        /// </summary>
        public string XMLInput
        {
            get { return _xmlInput; }
            set { _xmlInput = value; }
        }

        /// <summary>
        /// File di output della codifica
        /// </summary>
        public string FileOutput
        {
            get { return _fileOutput; }
            set { _fileOutput = value; }
        }

        /// <summary>
        /// Password per la lettura delle impostazioni dell'applicazione
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
    }
}
