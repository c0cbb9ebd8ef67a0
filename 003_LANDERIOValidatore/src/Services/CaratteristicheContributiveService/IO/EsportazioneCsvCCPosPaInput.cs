/*
 * Request for the PosPa CSV export: a CCPosPaModel list and PercorsoDiSalvataggio, both settable.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosPaInput
    {
        public List<CCPosPaModel> ListaCC { get; set; }
        public string PercorsoDiSalvataggio { get; set; }
    }
}
