/*
 * Result of LetturaListaLogPerFlusso: ListaLogs starts as an empty list, UltimoIdLog stays 0 and
 * File stays null unless the service sets them.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using System;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.LogService.IO {
    public class LetturaListaLogPerFlussoOutput {
        public List<LogModel>? ListaLogs { get; internal set; }
        public Int64 UltimoIdLog { get; internal set; }
        public Byte[] File { get; internal set; }

        public LetturaListaLogPerFlussoOutput() {
            ListaLogs = new List<LogModel>();
        }
    }
}
