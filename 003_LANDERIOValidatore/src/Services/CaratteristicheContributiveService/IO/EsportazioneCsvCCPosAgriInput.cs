/*
 * Request for the PosAgri CSV export, pairing a PosAgriModel list with the PercorsoCartella
 * string, both settable.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosAgriInput
    {
        public List<PosAgriModel> ListaPosAgri { get; set; }
        public string PercorsoCartella { get; set; }
    }
}
