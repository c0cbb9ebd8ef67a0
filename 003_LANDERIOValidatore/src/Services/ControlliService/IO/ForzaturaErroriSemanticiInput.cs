/*
 * Input for forcing semantic errors: a settable PercorsoCartellaZip and a CCFile string.
 */
using LANDERIO.Validatore.Manager.RWWithControlDLL.Model;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class ForzaturaErroriSemanticiInput
    {
        public string PercorsoCartellaZip { get; set; }
        public string CCFile { get; }
    }
}
