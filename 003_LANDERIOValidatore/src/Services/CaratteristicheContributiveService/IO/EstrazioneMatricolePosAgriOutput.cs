/*
 * Result of the PosAgri extraction, held in a System.Data DataSet rather than an array.
 */
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosAgriOutput
    {
        public DataSet DataSetPosAgri { get; }
    }
}
