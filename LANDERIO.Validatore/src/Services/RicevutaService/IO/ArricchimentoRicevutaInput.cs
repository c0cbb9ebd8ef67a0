namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Parametri di input per l'arricchimento della ricevuta
    /// </summary>
    public class ArricchimentoRicevutaInput
    {
        /// <summary>
        /// Both values default to empty; the service passes them on to the business call without
        /// checking them.
        /// </summary>
        private string _envelope;
        private string _base64;

        /// <summary>
        /// Inizializza una nuova istanza della classe ArricchimentoRicevutaInput
        /// </summary>
        public ArricchimentoRicevutaInput()
        {
            _envelope = "";
            _base64 = "";
        }

        /// <summary>
        /// Envelope da arricchire con dati di input
        /// </summary>
        public string Envelope
        {
            get { return _envelope; }
            set { _envelope = value; }
        }

        /// <summary>
        /// Zip del file input in codifica Base64
        /// </summary>
        public string Base64
        {
            get { return _base64; }
            set { _base64 = value; }
        }
    }
}
