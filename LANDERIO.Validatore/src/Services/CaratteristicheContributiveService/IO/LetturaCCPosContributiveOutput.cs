/*
 * Result list of CCModel items. The constructor starts it empty, so a new instance holds an empty
 * list rather than null.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosContributiveOutput
    {
        public List<CCModel> CCModel { get; internal set; }

        public LetturaCCPosContributiveOutput()
        {
            CCModel = new List<CCModel>();
        }
    }
}
