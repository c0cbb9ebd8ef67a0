/*
 * Contract for a logger that writes messages at six named severities, tags them with a flow id,
 * gathers serious ones into an Issues list and can count calls of XSLT extension functions.
 */
using System;

namespace LANDERIO.Validatore.Common.Logging
{
    public interface ILogger
    {
        #region PROPERTIES
        string IdFlusso { get; set; }
        IssueList Issues { get; set; }
        bool MonitoraFenviRio { get; set; }
        #endregion

        #region METHODS
        void TracciaExtXSLT();
        void ScriviExtXSLT();
        void ScriviLogEccezione(string messaggio, Exception ex = null);
        void ScriviLogDebug();
        void ScriviLogDebug(string messaggio, Exception ex = null);
        void ScriviLogInformativo(string messaggio, Exception ex = null);
        void ScriviLogWarning(string messaggio, Exception ex = null);
        void ScriviLogErrore(string messaggio, Exception ex = null);
        void ScriviLogCritico(string messaggio, Exception ex = null);
        /// <summary>
        /// Prepares the log storage; Logger calls it from its constructor.
        /// </summary>
        void Configura();
        #endregion
    }
}
