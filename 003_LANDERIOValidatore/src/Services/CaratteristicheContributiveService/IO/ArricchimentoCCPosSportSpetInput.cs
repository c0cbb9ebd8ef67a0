namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Input for adding the sport and entertainment position data to the CC file through an XSL
    /// stylesheet.
    /// </summary>
    public class ArricchimentoCCPosSportSpetInput
    {
        /// <summary>
        /// Base folder of the controls, settable so the service can resolve paths from it.
        /// </summary>
        public string RWPercorsoControlliBase { get; set; }
        /// <summary>
        /// Foglio di stile che permette di inserire i dati delle posizioni sport e spettacolo nel file CC
        /// </summary>
        public string InserimentoPosSportSpetStylesheet { get; }
        public string RuntimeDLLNamespace { get; }
        /// <summary>
        /// Extension object handed to the stylesheet.
        /// </summary>
        public object ScriptDLL { get; }
        public string XmlInput { get; }
        public string XmlOutput { get; }
    }
}
