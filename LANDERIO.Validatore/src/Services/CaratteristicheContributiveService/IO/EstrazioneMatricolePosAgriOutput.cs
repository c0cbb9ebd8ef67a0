/*
 * Carries the extracted PosAgri data as a DataSet, assigned only within the assembly.
 */
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosAgriOutput
    {
        public DataSet DataSetPosAgri { get; internal set; }
    }
}
