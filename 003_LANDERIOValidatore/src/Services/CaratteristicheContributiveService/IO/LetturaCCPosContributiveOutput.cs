/*
 * Returns the PosContributive CC lookup as a nullable CCModel list, the same shape as
 * LetturaCCEmensOutput.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosContributiveOutput
    {
        public List<CCModel>? CCModel { get; }
    }
}
