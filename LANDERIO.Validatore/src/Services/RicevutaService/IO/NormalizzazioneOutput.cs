using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// File di output risultato della normalizzazione
    /// </summary>
    public class NormalizzazioneOutput
    {
        private FileBusiness _outpathNormalizza;

        /// <summary>
        /// Inizializza una nuova istanza della classe NormalizzazioneOutput
        /// </summary>
        public NormalizzazioneOutput()
        {
            // Despite its name, this holds the whole returned object, and it stays null when the
            // step fails.
            _outpathNormalizza = null;
        }

        /// <summary>
        /// File di output risultato della normalizzazione
        /// </summary>
        public FileBusiness OutpathNormalizza
        {
            get
            {
                return _outpathNormalizza;
            }
            set
            {
                _outpathNormalizza = value;
            }
        }
    }
}
