/*
 * Exposes the extracted PosSportSpet matricole as a System.Data DataSet that callers can only
 * read.
 */
using System.Data;
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosSportSpetOutput
    {
        public DataSet PosSportSpetDataSet { get; }
    }
}
