using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds what the stylesheet transform needs to insert sport and entertainment data. All six
    /// arguments must be present before any property is assigned.
    /// </summary>
    public class ArricchimentoCCPosSportSpetInput
    {
        /// <summary>
        /// This is a public setter, so it can be changed after validation, unlike the internal-set
        /// properties.
        /// </summary>
        public string RWPercorsoControlliBase { get; set; }

        /// <summary>
        /// XSTL stylesheet
        /// </summary>
        public string InserimentoPosSportSpetStylesheet { get; internal set; }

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
        /// XML output
        /// </summary>
        public string XmlOutput { get; internal set; }

        //-----------------
        // IMPLEMENTATIONS
        //-----------------

        /// <summary>
        ///  Required parameters will be controlled by the constructor.
        /// </summary>
        public ArricchimentoCCPosSportSpetInput(string rwPercorsoControlliBase, string inserimentoPosSportSpetStylesheet, string runtimeDLLNamespace, object scriptDLL, string xmlInput, string xmlOutput)
        {
            // Validazione dei parametri di input

            if (string.IsNullOrWhiteSpace(rwPercorsoControlliBase))
            {
                throw new ArgumentOutOfRangeException("rwPercorsoControlliBase");
            }

            if (string.IsNullOrWhiteSpace(inserimentoPosSportSpetStylesheet))
            {
                throw new ArgumentOutOfRangeException("inserimentoPosSportSpetStylesheet");
            }

            if (string.IsNullOrWhiteSpace(runtimeDLLNamespace))
            {
                throw new ArgumentOutOfRangeException("runtimeDLLNamespace");
            }

            // object parameter that holds .NET class instance for runtime script execution via XSLT extensions
            if (scriptDLL == null)
            {
                // A null script object throws here, before any property is stored.
                throw new ArgumentOutOfRangeException("scriptDLL");
            }

            if (string.IsNullOrWhiteSpace(xmlInput))
            {
                throw new ArgumentOutOfRangeException("xmlInput");
            }

            if (string.IsNullOrWhiteSpace(xmlOutput))
            {
                throw new ArgumentOutOfRangeException("xmlOutput");
            }

            //----------------

            RWPercorsoControlliBase = rwPercorsoControlliBase;

            InserimentoPosSportSpetStylesheet = inserimentoPosSportSpetStylesheet;

            RuntimeDLLNamespace = runtimeDLLNamespace;

            ScriptDLL = scriptDLL;

            XmlInput = xmlInput;

            // Output may equal input, and nothing here prevents the transform from writing over
            // its source.
            XmlOutput = xmlOutput;
        }
    }
}
