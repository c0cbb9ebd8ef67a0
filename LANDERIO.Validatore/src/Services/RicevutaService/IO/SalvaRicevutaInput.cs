namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Parametri di input per il salvataggio della ricevuta su filesystem
    /// </summary>
    public class SalvaRicevutaInput
    {
        private string _uniEMPath;
        private string _cartellaDestinazione;

        /// <summary>
        /// Inizializza una nuova istanza della classe SalvaRicevutaInput
        /// </summary>
        public SalvaRicevutaInput()
        {
            // Both values default to empty and are passed on without checks.
            _uniEMPath = "";
            _cartellaDestinazione = "";
        }

        /// <summary>
        /// Percorso della ricevuta da salvare sul filesystem (sorgente)
        /// </summary>
        public string UniEMPath
        {
            get { return _uniEMPath; }
            set { _uniEMPath = value; }
        }

        /// <summary>
        /// Percorso cartella in cui verrà salvata ricevuta (destinazione)
        /// </summary>
        public string CartellaDestinazione
        {
            get { return _cartellaDestinazione; }
            set { _cartellaDestinazione = value; }
        }
    }
}
