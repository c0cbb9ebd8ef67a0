using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds what the stylesheet transform needs to insert agricultural data. Every argument is
    /// checked before any property is set, so a failed check leaves no partial instance.
    /// </summary>
    public class ArricchimentoCCPosAgriInput
    {
        /// <summary>
        /// Unlike the other properties, this one has a public setter, so callers can replace it
        /// after the constructor has checked it.
        /// </summary>
        public string RWPercorsoControlliBase { get; set; }

        /// <summary>
        /// XSTL stylesheet
        /// </summary>
        public string InserimentoPosAgriStylesheet { get; internal set; }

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
        public ArricchimentoCCPosAgriInput(string rwPercorsoControlliBase, string inserimentoPosAgriStylesheet, string runtimeDLLNamespace, object scriptDLL, string xmlInput, string xmlOutput)
        {
            // Validazione dei parametri di input

            if (string.IsNullOrWhiteSpace(rwPercorsoControlliBase))
            {
                throw new ArgumentOutOfRangeException("rwPercorsoControlliBase");
            }

            if (string.IsNullOrWhiteSpace(inserimentoPosAgriStylesheet))
            {
                throw new ArgumentOutOfRangeException("inserimentoPosAgriStylesheet");
            }

            if (string.IsNullOrWhiteSpace(runtimeDLLNamespace))
            {
                throw new ArgumentOutOfRangeException("runtimeDLLNamespace");
            }

            // object parameter that holds .NET class instance for runtime script execution via XSLT extensions
            if (scriptDLL == null)
            {
                // A null script object throws here. Whitespace checks do not apply because it is
                // an object, not a string.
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

            InserimentoPosAgriStylesheet = inserimentoPosAgriStylesheet;

            RuntimeDLLNamespace = runtimeDLLNamespace;

            ScriptDLL = scriptDLL;

            XmlInput = xmlInput;

            // Input and output are separate paths. Equal values pass the checks, and this step
            // does not stop output from overwriting input.
            XmlOutput = xmlOutput;
        }
    }
}
