using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds what the stylesheet transform needs to extract agricultural registration numbers. It
    /// also holds the name of the characteristics file tied to the production unit.
    /// </summary>
    public class EstrazioneMatricolePosAgriInput
    {
        /// <summary>
        /// This is a public setter, so it can be changed after validation.
        /// </summary>
        public string RWPercorsoControlliBase { get; set; }

        /// <summary>
        /// XSTL stylesheet
        /// </summary>
        public string PosAgriStylesheet { get; internal set; }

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

        /// <summary>
        /// Nome del file CarContr_DMAG_DS_yyyyMMdd_hhmmss_uuid.xml associato all'unità produttiva
        /// </summary>
        public string CarContr_DMAG_DS { get; internal set; }

        //-----------------
        // IMPLEMENTATIONS
        //-----------------

        /// <summary>
        ///  Required parameters will be controlled by the constructor.
        /// </summary>
        public EstrazioneMatricolePosAgriInput(string rwPercorsoControlliBase, string posAgriStylesheet, string runtimeDLLNamespace, object scriptDLL, string xmlInput, string carContr_DMAG_DS)
        {
            // Validazione dei parametri di input

            if (string.IsNullOrWhiteSpace(rwPercorsoControlliBase))
            {
                throw new ArgumentOutOfRangeException("rwPercorsoControlliBase");
            }

            if (string.IsNullOrWhiteSpace(posAgriStylesheet))
            {
                throw new ArgumentOutOfRangeException("posAgriStylesheet");
            }

            if (string.IsNullOrWhiteSpace(runtimeDLLNamespace))
            {
                throw new ArgumentOutOfRangeException("runtimeDLLNamespace");
            }

            // object parameter that holds .NET class instance for runtime script execution via XSLT extensions
            if (scriptDLL == null)
            {
                // A null script object throws here. All string arguments must be non-blank,
                // including the characteristics file name.
                throw new ArgumentOutOfRangeException("scriptDLL");
            }

            if (string.IsNullOrWhiteSpace(xmlInput))
            {
                throw new ArgumentOutOfRangeException("xmlInput");
            }

            if (string.IsNullOrWhiteSpace(carContr_DMAG_DS))
            {
                throw new ArgumentOutOfRangeException("carContr_DMAG_DS");
            }

            //----------------

            RWPercorsoControlliBase = rwPercorsoControlliBase;

            PosAgriStylesheet = posAgriStylesheet;

            RuntimeDLLNamespace = runtimeDLLNamespace;

            ScriptDLL = scriptDLL;

            XmlInput = xmlInput;

            // The name is stored as given. Its pattern from the doc comment is not checked.
            CarContr_DMAG_DS = carContr_DMAG_DS;
        }
    }
}
