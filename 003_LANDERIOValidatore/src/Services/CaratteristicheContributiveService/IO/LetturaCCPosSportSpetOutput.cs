/*
 * Returns the PosSportSpet results both as a PosSportSpetModel list and as a DataSet; both may be
 * null.
 */
using System.Data;
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosSportSpetOutput
    {
        public List<PosSportSpetModel>? ListaCCPosSportSpet { get; }
        public DataSet? DataSetCCPosSportSpet { get; }
    }
}
