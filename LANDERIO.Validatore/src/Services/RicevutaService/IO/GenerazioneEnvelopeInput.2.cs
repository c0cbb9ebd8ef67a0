/*
 * Carries what envelope generation needs: a replace file, runtime DLL, script object, stylesheet,
 * index path, Ricevuta text and an optional timestamp. Blank strings fail with
 * ArgumentOutOfRangeException for the first two and NoNullAllowedException for the last three, and
 * a null scriptDLL fails with ArgumentOutOfRangeException. A second constructor also records
 * LogValPath.
 */
using LANDERIO.Validatore.Business;
using System;
using System.Data;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class GenerazioneEnvelopeInput {
        public string XSLTRuntimeDLL { get; internal set; }
        public dynamic ScriptDLL { get; internal set; }
        public string ReplaceFile { get; set; }
        public string Stylesheet { get; set; }
        public string IndexPath { get; set; }
        public string Ricevuta { get; set; }
        public DateTime? TimeStampRichiestaCCDMAG { get; set; }
        public GenerazioneEnvelopeInput(
            string replaceFile,
            string xsltRuntimeDLL,
            dynamic scriptDLL,
            string stylesheet,
            string indexPath,
            string ricevuta,
            DateTime? timeStampRichiestaCCDMAG = null
        ) {
            if (string.IsNullOrWhiteSpace(replaceFile)) throw new ArgumentOutOfRangeException("replaceFile");
            if (string.IsNullOrWhiteSpace(xsltRuntimeDLL)) throw new ArgumentOutOfRangeException("xsltRuntimeDLL");
            if (scriptDLL == null) throw new ArgumentOutOfRangeException("scriptDLL");
            if (string.IsNullOrWhiteSpace(stylesheet)) throw new NoNullAllowedException("stylesheet");
            if (string.IsNullOrWhiteSpace(indexPath)) throw new NoNullAllowedException("indexPath");
            if (string.IsNullOrWhiteSpace(ricevuta)) throw new NoNullAllowedException("ricevuta");

            this.ReplaceFile = replaceFile;
            this.XSLTRuntimeDLL = xsltRuntimeDLL;
            this.ScriptDLL = scriptDLL;
            this.Stylesheet = stylesheet;
            this.IndexPath = indexPath;
            this.Ricevuta = ricevuta;
            this.TimeStampRichiestaCCDMAG = timeStampRichiestaCCDMAG;
        }
        /// <summary>
        /// Set only by the eight-argument constructor and never checked; the seven-argument
        /// constructor leaves it null.
        /// </summary>
        public string LogValPath { get; set; }
        /// <summary>
        /// Here logValPath sits before ricevuta and the timestamp has no default. scriptDLL is cast
        /// to object because a constructor initializer cannot be dispatched dynamically, so the
        /// call binds at compile time to the first constructor, whose checks run before LogValPath
        /// is set.
        /// </summary>
        public GenerazioneEnvelopeInput(string replaceFile, string xsltRuntimeDLL, dynamic scriptDLL, string stylesheet, string indexPath, string logValPath, string ricevuta, DateTime? timeStampRichiestaCCDMAG)
            : this(replaceFile, xsltRuntimeDLL, (object)scriptDLL, stylesheet, indexPath, ricevuta, timeStampRichiestaCCDMAG) {
            this.LogValPath = logValPath;
        }

    }
}
