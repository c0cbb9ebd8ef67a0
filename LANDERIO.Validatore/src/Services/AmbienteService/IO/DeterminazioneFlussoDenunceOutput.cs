/*
 * Returns a success flag and a FlagModel that only the assembly can set, while FileXML has a
 * public setter that callers can change.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class DeterminazioneFlussoDenunceOutput
    {
        public bool OperazioneEseguita { get; internal set; }
        public string FileXML { get; set; }
        public FlagModel FlussiDenunce { get; internal set; }
    }
}
