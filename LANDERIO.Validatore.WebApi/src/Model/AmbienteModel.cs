/*
 * Request and response shapes for the environment endpoints. The request carries an XML input
 * string. Each response derives from the empty ResponseBase and carries one of these: the
 * application settings with the OS version, a flow determination result, the flow flags, or a
 * single boolean.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.WebApi.Model
{
    public class DeterminaFlagsRequest
    {
        public string FileXmlInput { get; set; }
    }

    public class ImpostazioniApplicazioneResponse : ResponseBase
    {
        public ConfigurazioniModel ImpostazioniApplicazione { get; set; }
        public string VersioneOS { get; set; }
    }

    public class DeterminazioneFlussoDenunceResponse : ResponseBase
    {
        public bool OperazioneEseguita { get; set; }
        public string FileXmlInput { get; set; }
    }

    public class FlussiDenunceResponse : ResponseBase
    {
        public FlagModel FlussiDenunce { get; set; }
    }

    public class FlagResponse : ResponseBase
    {
        public bool Flag { get; set; }
    }
}
