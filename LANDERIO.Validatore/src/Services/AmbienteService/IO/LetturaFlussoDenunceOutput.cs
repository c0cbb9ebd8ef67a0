/*
 * Returns the FlussiDenunce FlagModel that was read; only the assembly can assign it.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class LetturaFlussoDenunceOutput
    {
        public FlagModel FlussiDenunce { get; internal set; }
    }
}
