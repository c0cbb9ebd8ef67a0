/*
 * Carries the PosSportSpet DataSet, endpoint, password, and the NumeroTentativi and
 * NumeroMassimoTentativi integer counters for a CC read.
 */
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosSportSpetInput
    {
        public int NumeroTentativi { get; }
        public int NumeroMassimoTentativi { get; }
        public string EndpointUrl { get; }
        public DataSet DataSetPosSportSpet { get; }
        public string Password { get; }
    }
}
