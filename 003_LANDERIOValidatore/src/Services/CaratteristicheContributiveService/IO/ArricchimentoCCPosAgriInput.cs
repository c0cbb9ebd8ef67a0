namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Input for adding the agricultural position data to the CC file through an XSL stylesheet.
    /// </summary>
    public class ArricchimentoCCPosAgriInput
    {
        /// <summary>
        /// Base folder of the controls, settable so the service can resolve the stylesheet path
        /// from it.
        /// </summary>
        public string RWPercorsoControlliBase { get; set; }
        
        /// <summary>
        /// Foglio di stile che permette di inserire i dati delle posizioni agricole nel file CC
        /// </summary>
        public string InserimentoPosAgriStylesheet { get; }
        public string RuntimeDLLNamespace { get; }
        /// <summary>
        /// Extension object handed to the stylesheet.
        /// </summary>
        public object ScriptDLL { get; }
        public string XmlInput { get; }
        /// <summary>
        /// Path written by the transform. The matching output type returns the final path.
        /// </summary>
        public string XmlOutput { get; }
    }
}
