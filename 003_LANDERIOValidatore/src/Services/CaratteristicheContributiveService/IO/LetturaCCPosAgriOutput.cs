/*
 * Returns the PosAgri results both as a PosAgriModel list and as a DataSet, with an optional
 * TimeStampRichiestaCCDMAG.
 */
using System.Data;
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosAgriOutput
    {
        public List<PosAgriModel>? ListaCCPosAgri { get; }
        public DataSet? DataSetCCPosAgri { get; }
        public DateTime? TimeStampRichiestaCCDMAG { get; }
    }
}
