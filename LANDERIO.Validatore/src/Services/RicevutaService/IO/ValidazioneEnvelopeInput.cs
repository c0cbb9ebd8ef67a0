using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Utility;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Parametri di input per la validazione dell'envelope
    /// </summary>
    public class ValidazioneEnvelopeInput
    {
        /// <summary>
        /// Null by default and passed to validation as it is.
        /// </summary>
        private FileBusiness _envelope;
        private string _fileXSD;

        /// <summary>
        /// Inizializza una nuova istanza della classe ValidazioneEnvelopeInput
        /// </summary>
        public ValidazioneEnvelopeInput()
        {
            _envelope = null;
            _fileXSD = "";
        }

        /// <summary>
        /// Envelope da validare
        /// </summary>
        public FileBusiness Envelope
        {
            get
            { return _envelope; }
            set
            { _envelope = value; }
        }

        /// <summary>
        /// File XSD con cui validare l'envelope
        /// </summary>
        public string FileXSD
        {
            get
            { return _fileXSD; }
            set
            { _fileXSD = value; }
        }
    }
}
