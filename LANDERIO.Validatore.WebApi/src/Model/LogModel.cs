/*
 * Response carrying a page of log entries for one flow, together with the highest log id.
 */
using LANDERIO.Validatore.Common.Logging;
using System.Collections.Generic;

namespace LANDERIO.Validatore.WebApi.Model
{
    public class ListaLogPerFlussoResponse : ResponseBase
    {
        public List<LogModel> ListaLogs { get; set; }
        public long UltimoIdLog { get; set; }
    }
}
