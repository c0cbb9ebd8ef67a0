using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds what the stylesheet transform needs to extract employers from a public-administration
    /// file. There is no output path, because the result is returned as data, not written out.
    /// </summary>
    public class EstrazioneAziendePosPaInput
    {
        /// <summary>
        /// This is a public setter, so it can be changed after validation, unlike the internal-set
        /// properties.
        /// </summary>
        public string RWPercorsoControlliBase { get; set; }

        /// <summary>
        /// XSTL stylesheet
        /// </summary>
        public string AziendeStylesheet { get; internal set; }

        /// <summary>
        /// .NET namespace for script parameter.
        /// </summary>
        public string RuntimeDLLNamespace { get; internal set; }

        /// <summary>
        /// .NET object instance to use.
        /// </summary>
        public object ScriptDLL { get; internal set; }

        /// <summary>
        /// XML input
        /// </summary>
        public string XmlInput { get; internal set; }

        //-----------------
        // IMPLEMENTATIONS
        //-----------------

        /// <summary>
        ///  Required parameters will be controlled by the constructor.
        /// </summary>
        public EstrazioneAziendePosPaInput(string rwPercorsoControlliBase, string aziendeStylesheet, string runtimeDLLNamespace, object scriptDLL, string xmlInput)
        {
            // Validazione dei parametri di input

            if (string.IsNullOrWhiteSpace(rwPercorsoControlliBase))
            {
                throw new ArgumentOutOfRangeException("rwPercorsoControlliBase");
            }

            if (string.IsNullOrWhiteSpace(aziendeStylesheet))
            {
                throw new ArgumentOutOfRangeException("aziendeStylesheet");
            }

            if (string.IsNullOrWhiteSpace(runtimeDLLNamespace))
            {
                throw new ArgumentOutOfRangeException("runtimeDLLNamespace");
            }

            // object parameter that holds .NET class instance for runtime script execution via XSLT extensions
            if (scriptDLL == null)
            {
                // A null script object throws here. All string arguments must also be non-blank.
                throw new ArgumentOutOfRangeException("scriptDLL");
            }

            if (string.IsNullOrWhiteSpace(xmlInput))
            {
                throw new ArgumentOutOfRangeException("xmlInput");
            }

            //----------------

            RWPercorsoControlliBase = rwPercorsoControlliBase;

            AziendeStylesheet = aziendeStylesheet;

            RuntimeDLLNamespace = runtimeDLLNamespace;

            ScriptDLL = scriptDLL;

            // Properties are set only after every check passes, so a failed construction leaves
            // nothing half-filled.
            XmlInput = xmlInput;
        }
    }
}
