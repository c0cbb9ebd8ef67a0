/*
 * Response shapes for the contribution characteristics endpoints. Each wraps, under ResponseBase,
 * the list of models for one kind of position (Emens, PosContributive, PosAgri, PosSportSpet,
 * PosPa), or the result of the registry check.
 */
using ControlliEstesi_DLL.WS_CC;
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.WebApi.Model
{
    public class ListaCCEmensResponse : ResponseBase
    {
        public List<CCModel> ListaCCEmens { get; set; }
    }

    public class ListaCCPosContributiveResponse : ResponseBase
    {
        public List<CCModel> ListaCCPosContributive { get; set; }
    }

    public class ListaCCPosAgriResponse : ResponseBase
    {
        public List<PosAgriModel> ListaCCPosAgri { get; set; }
    }

    public class ListaCCPosSportSpetResponse : ResponseBase
    {
        public List<PosSportSpetModel> ListaCCPosSportSpet { get; set; }
    }

    public class VerificaAnagraficaResponse : ResponseBase
    {
        public string Esito { get; set; }
        /// <summary>
        /// Error rows of the generated service type, passed to the client without conversion.
        /// </summary>
        public EsitoVerificaAnagraficaExLANNOVANRigaErrore[] RigaErrore { get; set; }
    }

    public class ListaCCPosPaResponse : ResponseBase
    {
        /// <summary>
        /// Outcome flag of the PosPa request; the errors the service reports for unknown companies
        /// travel in Errori, beside the models in ListaCCPosPa.
        /// </summary>
        public bool Esito { get; set; }
        public List<CCPosPaErrorModel> Errori { get; set; }
        public List<CCPosPaModel> ListaCCPosPa { get; set; }
    }
}
