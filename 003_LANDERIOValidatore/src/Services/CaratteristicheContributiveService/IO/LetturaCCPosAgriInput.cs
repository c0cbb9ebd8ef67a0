/*
 * Carries the PosAgri DataSet, endpoint, password, and the NumeroTentativi and
 * NumeroMassimoTentativi integer counters for a CC read.
 */
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosAgriInput
    {
        public int NumeroTentativi { get; }
        public int NumeroMassimoTentativi { get; }
        public string EndpointUrl { get; }
        public DataSet DataSetPosAgri { get; }
        public string Password { get; }
    }
}
