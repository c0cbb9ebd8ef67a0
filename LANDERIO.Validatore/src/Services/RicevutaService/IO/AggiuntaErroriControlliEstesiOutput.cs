using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// File di output risultato dell'aggiunta errori controlli estesi
    /// </summary>
    public class AggiuntaErroriControlliEstesiOutput
    {
        /// <summary>
        /// The field name mentions namespaces, but it holds the result of the extended error
        /// checks.
        /// </summary>
        private FileBusiness _aggiuntaNamespaceFileEmens;

        /// <summary>
        /// Inizializza una nuova istanza della classe AggiuntaErroriControlliEstesiOutput
        /// </summary>
        public AggiuntaErroriControlliEstesiOutput()
        {
            // Null means the step failed or did not produce a path.
            _aggiuntaNamespaceFileEmens = null;
        }

        /// <summary>
        /// File di output aggiuntaNamespaceFileEmens
        /// </summary>
        public FileBusiness AggiuntaNamespaceFileEmens
        {
            get
            { return _aggiuntaNamespaceFileEmens; }
            set
            { _aggiuntaNamespaceFileEmens = value; }
        }
    }
}
