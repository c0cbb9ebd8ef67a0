/*
 * Collects the CC models that were read. The constructor starts CCModel as an empty list, so
 * callers can add to it without a null check.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCEmensOutput
    {
        public List<CCModel> CCModel { get; internal set; }

        public LetturaCCEmensOutput()
        {
            CCModel = new List<CCModel>();
        }
    }
}
