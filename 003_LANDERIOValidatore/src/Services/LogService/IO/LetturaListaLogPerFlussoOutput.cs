/*
 * Logs read for one flow: a LogModel list, a long UltimoIdLog and a File byte array.
 */
using LANDERIO.Validatore.Common.Logging;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.LogService.IO
{
    public class LetturaListaLogPerFlussoOutput
    {
        public List<LogModel> ListaLogs { get; }
        public long UltimoIdLog { get; }
        public byte[] File { get; }
    }
}
