/*
 * One error shown in detail: its context, message, code and the name/value pairs that
 * ErroriControlliViewModel parses from the service message.
 */
using System.Collections.Generic;

namespace LANDERIO.Validatore.Business
{
    public class Errore
    {
        public string Contesto { get; set; }
        public string Messaggio { get; set; }
        public List<DatoErrato> DatiErrati { get; set; }
        public string CodiceErrore { get; set; }
    }
}
