namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    /// <summary>
    /// Input of the TCTL XSL transform. It has the same shape as the normalization input.
    /// </summary>
    public class TrasformazioneTCTLInput
    {
        /// <summary>
        /// File XML di input
        /// </summary>
        public string XmlFileInput { get; }
        /// <summary>
        /// Foglio di stile associato alla trasformazione XSL
        /// </summary>
        public string Stylesheet { get; }

        /// <summary>
        /// File XML di output
        /// </summary>
        public string XmlFileOutput { get; }
        /// <summary>
        /// Extension object handed to the transform, kept as object so any script class fits.
        /// </summary>
        public object ScriptDLL { get; }
        public string RuntimeDLLNamespace { get; }

    }
}
