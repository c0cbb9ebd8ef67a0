namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Aggiunta namespaces output
    /// </summary>
    public class AggiuntaNamespacesOutput
    {
        private string _aggiuntaNamespaceFile;

        /// <summary>
        /// Inizializza una nuova istanza della classe AggiuntaNamespacesOutput
        /// </summary>
        public AggiuntaNamespacesOutput()
        {
            // Starts empty and stays empty when the step fails.
            _aggiuntaNamespaceFile = "";
        }

        /// <summary>
        /// Percorso file di output aggiuntaNamespaceFile .
        /// </summary>
        public string AggiuntaNamespaceFile
        {
            // This is only a path, unlike the other transform outputs, which hold the whole
            // returned object.
            get
            { return _aggiuntaNamespaceFile; }
            set
            { _aggiuntaNamespaceFile = value; }
        }
    }
}
