/*
 * Bundles the PosSportSpet models and the folder path for a CSV export, and checks both in the
 * constructor.
 */
using LANDERIO.Validatore.Business;
using System;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosSportSpetInput
    {
        public List<PosSportSpetModel> ListaPosSportSpet { get; set; }

        public string PercorsoCartella { get; set; }

        public EsportazioneCsvCCPosSportSpetInput(string percorsoCartella, List<PosSportSpetModel> listaPosSportSpet)
        {
            // The list is checked before the folder even though it is the second parameter, so an
            // empty list raises its error first.
            if (listaPosSportSpet.Count == 0)
                throw new ArgumentOutOfRangeException(nameof(listaPosSportSpet));

            ListaPosSportSpet = listaPosSportSpet;

            // Only null or empty is refused; a whitespace-only folder is accepted.
            if (String.IsNullOrEmpty(percorsoCartella))
                throw new ArgumentNullException(nameof(percorsoCartella));

            PercorsoCartella = percorsoCartella;
        }
    }
}
