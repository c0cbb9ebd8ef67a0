/*
 * Input for the PosPa read: company data (DatiDMA), the current and maximum attempt counts, an
 * endpoint URL and a password. The counts, URL and password are stored as given.
 */
using LANDERIO.Validatore.Business;
using System.Data;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosPaInput
    {
        public DatiDMA Aziende { get; internal set; }
        public int NumeroTentativi { get; internal set; }
        public int NumeroMassimoTentativi { get; internal set; }
        public string EndpointUrl { get; internal set; }
        public string Password { get; internal set; }

        public LetturaCCPosPaInput(DatiDMA aziende, int numeroTentativi, int numeroMassimoTentativi, string endpointUrl, string password)
        {
            // Throws NoNullAllowedException when aziende is null, when its ArrayOfAzienda is null,
            // or when ArrayOfAzienda.Aziendas has length zero. Each && stops early, so Aziendas is
            // only read after the objects above it are known to be non-null. Aziendas itself is
            // not null-tested, and a null array throws NullReferenceException on Length.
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
