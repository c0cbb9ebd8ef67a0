/*
 * Input for the PosPa transmissibility check. It has the same fields and the same company
 * validation as the PosPa read input: DatiDMA companies, current and maximum attempt counts, an
 * endpoint URL and a password.
 */
using ControlliEstesi_DLL;
using LANDERIO.Validatore.Business;
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaVerificaTrasmissibilitaPosPaInput
    {
        public DatiDMA Aziende { get; internal set; }
        public int NumeroTentativi { get; internal set; }
        public int NumeroMassimoTentativi { get; internal set; }
        public string EndpointUrl { get; internal set; }
        public string Password { get; internal set; }

        public LetturaVerificaTrasmissibilitaPosPaInput(DatiDMA aziende, int numeroTentativi, int numeroMassimoTentativi, string endpointUrl, string password)
        {
            // Rejects a null aziende, a null ArrayOfAzienda or an Aziendas array of length zero
            // with NoNullAllowedException. The short-circuiting && reads each level only when the
            // one above exists. A null Aziendas array is not tested and throws
            // NullReferenceException on Length.
            if (aziende == null || (aziende != null && aziende.ArrayOfAzienda == null || (aziende != null && aziende.ArrayOfAzienda != null && aziende.ArrayOfAzienda.Aziendas.Length == 0)))
            {
                throw new NoNullAllowedException("Aziende non presenti");
            }

            Aziende = aziende;
            NumeroTentativi = numeroTentativi;
            NumeroMassimoTentativi = numeroMassimoTentativi;
            EndpointUrl = endpointUrl;
            Password = password;
        }
    }
}
