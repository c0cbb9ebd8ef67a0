/*
 * Extends the WS_CC CaratteristicheContributiveData2 type with a settable TipoCC property of type
 * TipiCC.
 */
using ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Validatore.Entities
{
    public class CCData : CaratteristicheContributiveData2
    {
        public TipiCC TipoCC { get; set; }
    }
}
