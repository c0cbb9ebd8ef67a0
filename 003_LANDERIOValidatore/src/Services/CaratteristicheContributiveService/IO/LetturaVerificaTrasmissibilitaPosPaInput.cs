/*
 * Uses the same fields as LetturaCCPosPaInput (Aziende, the two counters, endpoint and password)
 * for the PosPa transmissibility check.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaVerificaTrasmissibilitaPosPaInput
    {
        public DatiDMA Aziende { get; }
        public int NumeroTentativi { get; }
        public int NumeroMassimoTentativi { get; }
        public string EndpointUrl { get; }
        public string Password { get; }
    }
}
