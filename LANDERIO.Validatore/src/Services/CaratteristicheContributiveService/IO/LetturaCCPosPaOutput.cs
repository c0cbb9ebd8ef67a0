/*
 * Result of the PosPa read: a CCPosPaModel list, a CCPosPaErrorModel error list and an outcome
 * flag. The constructor starts both lists empty.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosPaOutput
    {
        public List<CCPosPaModel> CCModel { get; internal set; }
        public List<CCPosPaErrorModel> Errori { get; internal set; }
        public bool Esito { get; internal set; }

        public LetturaCCPosPaOutput()
        {
            CCModel = new List<CCPosPaModel>();
            Errori = new List<CCPosPaErrorModel>();
        }

        /// <summary>
        /// Assigns the model's two lists directly, replacing the empty ones, so a null list in the
        /// model is null here too. A null model throws NullReferenceException.
        /// </summary>
        public static LetturaCCPosPaOutput MapLetturaCCPosPaOutput(CCPosPaResponseModel model)
        {
            return new LetturaCCPosPaOutput()
            {
                CCModel = model.CCPosPa,
                Errori = model.Errori,
                Esito = model.Esito,
            };
        }
    }
}
