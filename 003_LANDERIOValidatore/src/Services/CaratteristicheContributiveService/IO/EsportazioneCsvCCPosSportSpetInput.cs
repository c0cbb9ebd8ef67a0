/*
 * Request for the PosSportSpet CSV export: a PosSportSpetModel list and PercorsoCartella, both
 * settable.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosSportSpetInput
    {
        public List<PosSportSpetModel> ListaPosSportSpet { get; set; }
        public string PercorsoCartella { get; set; }
    }
}
