/*
 * Bundles the CC models and the save path for a contributive CSV export, and checks both in the
 * constructor.
 */
using LANDERIO.Validatore.Business;
using System;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EsportazioneCsvCCPosContributiveInput
    {
        public List<CCModel> ListaCC { get; set; }

        public string PercorsoDiSalvataggio { get; set; }

        public EsportazioneCsvCCPosContributiveInput(List<CCModel> listaCC, string percorsoDiSalvataggio)
        {
            // An empty list is rejected first, so when both arguments are bad the list error is
            // the one raised.
            if (listaCC.Count == 0)
                throw new ArgumentOutOfRangeException(nameof(listaCC));

            ListaCC = listaCC;

            // Only null or empty is refused; a whitespace-only path is accepted.
            if (String.IsNullOrEmpty(percorsoDiSalvataggio))
                throw new ArgumentNullException(nameof(percorsoDiSalvataggio));

            PercorsoDiSalvataggio = percorsoDiSalvataggio;
        }
    }
}
