/*
 * Packages the PosAgri DataSet together with the retry counters, endpoint URL and password for a
 * CC read. The constructor accepts the DataSet only if it exists and its first table holds rows,
 * and throws a plain Exception otherwise. The counters, URL and password are stored without any
 * check.
 */
using LANDERIO.Validatore.Entities;
using System;
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosAgriInput
    {
        /// <summary>
        /// The constructor does not relate NumeroTentativi to NumeroMassimoTentativi; both keep
        /// whatever int values they are given.
        /// </summary>
        public int NumeroTentativi { get; internal set; }
        public int NumeroMassimoTentativi { get; internal set; }
        public string EndpointUrl { get; internal set; }

        /// <summary>
        ///  DataSet contenente le informazioni dei nodi
        ///  estratti dal file XML di input.
        /// </summary>
        public DataSet DataSetPosAgri { get; internal set; }
        public string Password { get; internal set; }

        //-----------------
        // IMPLEMENTATIONS
        //-----------------

        public LetturaCCPosAgriInput(DataSet dataSetPosAgri, int numeroTentativi, int numeroMassimoTentativi, string endpointUrl, string password)
        {
            if (dataSetPosAgri == null)
            {
                throw new Exception("Aziende non valorizzate");
            }

            // Tables.Count is tested first, so Tables[0] is indexed only when a table exists. Only
            // the first table's rows are counted, so later tables may be empty.
            if (dataSetPosAgri.Tables.Count == 0 || dataSetPosAgri.Tables[0].Rows.Count == 0)
            {
                throw new Exception("Aziende non presenti");
            }

            DataSetPosAgri = dataSetPosAgri;

            NumeroTentativi = numeroTentativi;

            NumeroMassimoTentativi = numeroMassimoTentativi;

            EndpointUrl = endpointUrl;

            Password = password;
        }
    }
}
