/*
 * Input for the PosSportSpet read: a DataSet of companies, the current and maximum attempt counts,
 * an endpoint URL and a password. The counts, URL and password are stored without checks.
 */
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
            // The null test has to come first: the emptiness check below reads Tables and would
            // otherwise throw NullReferenceException.
            if(dataSetPosSportSpet == null)
            {
                throw new Exception("Aziende non valorizzate");
            }

            // A DataSet with no tables, or whose first table has no rows, is rejected.
            if (dataSetPosSportSpet.Tables.Count == 0 || dataSetPosSportSpet.Tables[0].Rows.Count == 0)
            {
                // Only Tables[0] is inspected, so a DataSet whose first table has zero rows throws
                // here even if a later table has rows.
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
