namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Esito dell'arricchimento della ricevuta
    /// </summary>
    public class ArricchimentoRicevutaOutput
    {
        private string _envelope;

        /// <summary>
        /// Inizializza una nuova istanza della classe ArricchimentoRicevutaOutput
        /// </summary>
        public ArricchimentoRicevutaOutput()
        {
            // Empty unless the enrichment returns a non-blank path.
            _envelope = "";
        }

        /// <summary>
        /// Envelope aggiornato con l'arricchimento
        /// </summary>
        public string Envelope
        {
            get { return _envelope; }
            set { _envelope = value; }
        }
    }
}
