/*
 * Carries the extracted PosSportSpet data as a DataSet, assigned only within the assembly.
 */
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosSportSpetOutput
    {
        public DataSet PosSportSpetDataSet { get; internal set; }
    }
}
