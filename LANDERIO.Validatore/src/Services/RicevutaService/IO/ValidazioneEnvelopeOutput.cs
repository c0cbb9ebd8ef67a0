namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// esito dell'operazione di validazione dell'envelope
    /// </summary>
    public class ValidazioneEnvelopeOutput
    {
        private bool? _esitoValidazione;

        /// <summary>
        /// Inizializza una nuova istanza della classe ValidazioneEnvelopeOutput
        /// </summary>
        public ValidazioneEnvelopeOutput()
        {
            // Starts as false, not null, so an unset result reads as a failed validation.
            _esitoValidazione = false;
        }

        public bool? EsitoValidazione
        {
            get
            { return _esitoValidazione; }
            set
            { _esitoValidazione = value; }
        }
    }
}
