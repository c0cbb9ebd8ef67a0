/*
 * Holds the arguments for reading logs by IdFlusso; the constructor copies them without any check,
 * so null paths or an IdLog of 0 pass through unchanged.
 */
using System;

namespace LANDERIO.Validatore.Services.LogService.IO {
    public class LetturaListaLogPerFlussoInput {
        public string CurrentPath { get; set; }
        public string IdFlusso { get; set; }
        public Int64 IdLog { get; set; }

        public LetturaListaLogPerFlussoInput(
            string currentPath,
            string idFlusso,
            Int64 idLog
        ) {
            this.CurrentPath = currentPath;
            this.IdFlusso = idFlusso;
            this.IdLog = idLog;
        }

    }
}
