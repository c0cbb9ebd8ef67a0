/*
 * Holds UniEMPath and CartellaDestinazione; a blank value for either throws NoNullAllowedException
 * from System.Data, even for empty or whitespace strings that are not null.
 */
using System.Data;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class SalvaRicevutaInput {
        public string UniEMPath { get; internal set; }
        public string CartellaDestinazione { get; internal set; }

        public SalvaRicevutaInput(
            string uniEmPath,
            string cartellaDestinazione
        ) {

            if (string.IsNullOrWhiteSpace(uniEmPath)) throw new NoNullAllowedException("uniEmPath");
            if (string.IsNullOrWhiteSpace(cartellaDestinazione)) throw new NoNullAllowedException("cartellaDestinazione");

            this.UniEMPath = uniEmPath;
            this.CartellaDestinazione = cartellaDestinazione;
        }
    }
}
