/*
 * Result of reading semantic errors: a list of ErroriControlliViewModel plus the
 * OperazioneEseguita flag.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class LetturaErroriSemanticiOutput
    {
        public List<ErroriControlliViewModel> ListaErrori { get; }
        public bool OperazioneEseguita { get; }
    }
}
