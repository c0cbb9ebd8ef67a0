/*
 * Result of the PosContributive extraction: the matricole as a CCData array.
 */
using LANDERIO.Validatore.Entities;
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosContributiveOutput
    {
        public CCData[] Matricole { get; }
    }
}
