/*
 * Returns the PosPa CC results and the CCPosPaErrorModel errors in separate lists, plus a boolean
 * Esito.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosPaOutput
    {
        public List<CCPosPaModel>? CCModel { get; }
        public List<CCPosPaErrorModel>? Errori { get; }
        public bool Esito { get; }
    }
}
