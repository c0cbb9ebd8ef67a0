namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Esito della compressione file elaborato
    /// </summary>
    public class CompressioneFileElaboratoOutput
    {
        private string _base64;

        /// <summary>
        /// Inizializza una nuova istanza della classe CompressioneFileElaboratoOutput
        /// </summary>
        public CompressioneFileElaboratoOutput()
        { _base64 = ""; }

        /// <summary>
        /// Base64 del file elaborato
        /// </summary>
        public string Base64
        {
            get { return _base64; }
            set { _base64 = value; }
        }
    }
}
