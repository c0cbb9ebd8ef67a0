/*
 * Request for the PosContributive CSV export, reusing CCModel as the Emens export does, together
 * with PercorsoDiSalvataggio.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosContributiveInput
    {
        public List<CCModel> ListaCC { get; set; }
        public string PercorsoDiSalvataggio { get; set; }
    }
}
