/*
 * Request for the Emens CSV export: a list of CCModel plus the PercorsoDiSalvataggio string, both
 * settable.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCEmensInput
    {
        public List<CCModel> ListaCC { get; set; }
        public string PercorsoDiSalvataggio { get; set; }
    }
}
