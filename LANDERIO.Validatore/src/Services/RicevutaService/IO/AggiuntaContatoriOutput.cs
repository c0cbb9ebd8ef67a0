using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// File di output risultato dell'aggiunta dei contatori
    /// </summary>
    public class AggiuntaContatoriOutput
    {
        private FileBusiness _outputFile;

        /// <summary>
        /// Inizializza una nuova istanza della classe AggiuntaContatoriOutput
        /// </summary>
        public AggiuntaContatoriOutput()
        {
            // Stays null unless the counter step succeeds.
            _outputFile = null;
        }

        /// <summary>
        /// File di output risultato dell'aggiunta dei contatori
        /// </summary>
        public FileBusiness OutputFile
        {
            get
            { return _outputFile; }
            set
            { _outputFile = value; }
        }
    }
}
