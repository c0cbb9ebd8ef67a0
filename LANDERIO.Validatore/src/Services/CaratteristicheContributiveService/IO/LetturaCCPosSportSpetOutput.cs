/*
 * Result of the PosSportSpet read, as both a PosSportSpetModel list and a DataSet. The constructor
 * creates only the empty list and leaves the DataSet null until it is set.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosSportSpetOutput
    {
        public List<PosSportSpetModel> ListaCCPosSportSpet { get; internal set; }
        public DataSet DataSetCCPosSportSpet { get; internal set; }

        public LetturaCCPosSportSpetOutput()
        {
            ListaCCPosSportSpet = new List<PosSportSpetModel>();
        }
    }
}
