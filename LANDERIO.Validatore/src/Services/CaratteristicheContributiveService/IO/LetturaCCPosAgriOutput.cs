/*
 * Holds the PosAgri read results: a model list that the constructor starts empty, a DataSet and an
 * optional request timestamp. The DataSet and the timestamp stay null until they are set inside
 * the assembly.
 */
using LANDERIO.Validatore.Business;
using System;
using System.Collections.Generic;
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosAgriOutput
    {
        public List<PosAgriModel> ListaCCPosAgri { get; internal set; }
        public DataSet DataSetCCPosAgri { get; internal set; }
        public DateTime? TimeStampRichiestaCCDMAG { get; internal set; }

        public LetturaCCPosAgriOutput()
        {
            ListaCCPosAgri = new List<PosAgriModel>();
        }
    }
}
