using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// File di output risultato della replace
    /// </summary>
    public class EsecuzioneReplaceOutput
    {
        private FileBusiness _replaceFile;

        /// <summary>
        /// Inizializza una nuova istanza della classe EsecuzioneReplaceOutput
        /// </summary>
        public EsecuzioneReplaceOutput()
        {
            // Stays null unless the replace succeeds.
            _replaceFile = null;
        }

        /// <summary>
        /// File di output risultato della replace
        /// </summary>
        public FileBusiness ReplaceFile
        {
            get
            { return _replaceFile; }
            set
            { _replaceFile = value; }
        }
    }
}
