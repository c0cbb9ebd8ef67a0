namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Parametri di input per la compressione del file elaborato
    /// </summary>
    public class CompressioneFileElaboratoInput
    {
        private string _currentPath;
        private string _aggiuntaNamespaceFile;

        /// <summary>
        /// Inizializza una nuova istanza della classe CompressioneFileElaboratoInput
        /// </summary>
        public CompressioneFileElaboratoInput()
        {
            // Both values default to empty and are passed on without checks.
            _currentPath = "";
            _aggiuntaNamespaceFile = "";
        }

        /// <summary>
        /// Percorso in cui si trova il nomeFile
        /// </summary>
        public string CurrentPath
        {
            get { return _currentPath; }
            set { _currentPath = value; }
        }

        /// <summary>
        /// Nome .xml da zippare
        /// </summary>
        public string AggiuntaNamespaceFile
        {
            // Fed from the path produced by the namespace step.
            get { return _aggiuntaNamespaceFile; }
            set { _aggiuntaNamespaceFile = value; }
        }
    }
}
