/*
 * Pairs a DatiDMA set of Aziende with the endpoint, password, and the NumeroTentativi and
 * NumeroMassimoTentativi counters for the PosPa CC read.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosPaInput
    {
        public DatiDMA Aziende { get; }
        public int NumeroTentativi { get; }
        public int NumeroMassimoTentativi { get; }
        public string EndpointUrl { get; }
        public string Password { get; }
    }
}
