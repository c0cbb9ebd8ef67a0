using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Esito della distinta convertita
    /// </summary>
    public class GenerazioneEnvelopeOutput
    {
        private FileBusiness _envelope;

        /// <summary>
        /// Inizializza una nuova istanza della classe GenerazioneEnvelopeOutput
        /// </summary>
        public GenerazioneEnvelopeOutput()
        {
            // Stays null unless generation succeeds; ValidazioneEnvelopeInput takes this object
            // directly.
            _envelope = null;
        }

        /// <summary>
        /// Percorso dell'envelope generato
        /// </summary>
        public FileBusiness Envelope
        {
            get { return _envelope; }
            set { _envelope = value; }
        }
    }
}
