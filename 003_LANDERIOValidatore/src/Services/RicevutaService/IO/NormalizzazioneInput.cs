using LANDERIO.Validatore.Business;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    /// <summary>
    /// Input of the XSL normalization step: the source XML, the stylesheet and the output path,
    /// plus the script object and runtime namespace handed to the transform.
    /// </summary>
    public class NormalizzazioneInput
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
        /// Kept as object so that any extension object can be passed to the transform without this
        /// type depending on its class.
        /// </summary>
        public object ScriptDLL { get; }
        public string RuntimeDLLNamespace { get; }

    }
}
