using System;
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosSportSpetInput
    {
        public int NumeroTentativi { get; internal set; }
        public int NumeroMassimoTentativi { get; internal set; }
        public string EndpointUrl { get; internal set; }
        public DataSet DataSetPosSportSpet { get; internal set; }
        public string Password { get; internal set; }

        public LetturaCCPosSportSpetInput(DataSet dataSetPosSportSpet, int numeroTentativi, int numeroMassimoTentativi, string endpointUrl, string password)
        {
            // A null DataSet is rejected before anything reads its Tables.
            if(dataSetPosSportSpet == null)
            {
                throw new Exception("Aziende non valorizzate");
            }

            // This check passes for any DataSet with at least one table, even when that table has
            // no rows; with zero tables, indexing Tables[0] throws instead of reaching the
            // message.
            if (dataSetPosSportSpet.Tables.Count == 0 && dataSetPosSportSpet.Tables[0].Rows.Count == 0)
            {
                throw new Exception("Aziende non presenti");
            }
            DataSetPosSportSpet = dataSetPosSportSpet;
            NumeroTentativi = numeroTentativi;
            NumeroMassimoTentativi = numeroMassimoTentativi;
            EndpointUrl = endpointUrl;
            Password = password;
        }
    }
}
