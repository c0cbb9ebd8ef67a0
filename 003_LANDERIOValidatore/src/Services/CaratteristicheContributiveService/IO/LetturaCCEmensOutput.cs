/*
 * Returns the Emens CC lookup result as a nullable list of CCModel.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCEmensOutput
    {
        public List<CCModel>? CCModel { get; }
    }
}
