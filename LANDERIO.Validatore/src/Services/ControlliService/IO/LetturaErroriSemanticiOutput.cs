/*
 * Result of reading semantic errors. ListaErrori starts as an empty list and becomes null only
 * when the service sets it, as for a null error array.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class LetturaErroriSemanticiOutput
    {
        public List<ErroriControlliViewModel> ListaErrori { get; internal set; }

        public bool OperazioneEseguita { get; internal set; }

        public LetturaErroriSemanticiOutput()
        {
            ListaErrori = new List<ErroriControlliViewModel>();
        }
    }
}
