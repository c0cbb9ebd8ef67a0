using System;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Common.Logging
{
    /// <summary>
    /// Implements ILogger. Every write method takes an optional exception that defaults to null.
    /// </summary>
    public class Logger : ILogger
    {
        public string IdFlusso { get; set; }
        public IssueList Issues { get; set; }
        public bool MonitoraFenviRio { get; set; }
        /// <summary>
        /// Metodi is exposed only on this class, not through ILogger.
        /// </summary>
        public Dictionary<string, int> Metodi { get; set; }

        #region PUBLIC METHODS
        public void Configura()
        {
        }
        public void TracciaExtXSLT()
        {
        }
        public void ScriviExtXSLT()
        {
        }
        public void ScriviLogEccezione(string messaggio, Exception ex = null)
        {
        }

        public void ScriviLogDebug(string messaggio, Exception ex = null)
        {
        }

        public void ScriviLogInformativo(string messaggio, Exception ex = null)
        {
        }

        public void ScriviLogWarning(string messaggio, Exception ex = null)
        {
        }

        public void ScriviLogErrore(string messaggio, Exception ex = null)
        {
        }

        public void ScriviLogCritico(string messaggio, Exception ex = null)
        {
        }
    }
    #endregion
}
