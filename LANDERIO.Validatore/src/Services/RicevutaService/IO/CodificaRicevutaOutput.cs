using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Esito della ricevuta convertita
    /// </summary>
    public class CodificaRicevutaOutput
    {
        private string _uniEMPath;
        private string _backupPath;

        /// <summary>
        /// Inizializza una nuova istanza della classe CodificaRicevutaOutput
        /// </summary>
        public CodificaRicevutaOutput()
        {
            // Both paths stay empty on failure, and BackupPath also stays empty when no backup
            // folder is configured.
            _uniEMPath = "";
            _backupPath = "";
        }

        /// <summary>
        /// Percorso della ricevuta convertita
        /// </summary>
        public string UniEMPath
        {
            get { return _uniEMPath; }
            set { _uniEMPath = value; }
        }

        /// <summary>
        /// Percorso della cartella di backup della ricevuta
        /// </summary>
        public string BackupPath
        {
            // Holds the backup folder, not the path of the copied file.
            get { return _backupPath; }
            set { _backupPath = value; }
        }
    }
}
