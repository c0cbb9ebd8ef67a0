namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Esito del salvataggio della ricevuta su filesystem
    /// </summary>
    public partial class SalvaRicevutaOutput
    {
        private bool _isOk;

        /// <summary>
        /// Inizializza una nuova istanza della classe SalvaRicevutaOutput
        /// </summary>
        public SalvaRicevutaOutput()
        {
            // The service never sets this, so it is always false.
            _isOk = false;
        }

        public bool IsOK
        {
            get { return _isOk; }
            set { _isOk = value; }
        }
    }
}
