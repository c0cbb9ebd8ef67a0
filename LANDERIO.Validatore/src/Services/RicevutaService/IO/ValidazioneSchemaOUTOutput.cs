namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// file di output risultato della validazione di schema
    /// </summary>
    public class ValidazioneSchemaOUTOutput
    {
        private bool? _esitoValidazione;

        /// <summary>
        /// Inizializza una nuova istanza della classe ValidazioneSchemaOUTOutput
        /// </summary>
        public ValidazioneSchemaOUTOutput()
        {
            // Starts as false, not null; the service overwrites it with the validation result.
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
