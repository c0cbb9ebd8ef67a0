/*
 * Carries the extracted matricole as a CCData array, assigned only within the assembly.
 */
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosContributiveOutput
    {
        public CCData[] Matricole { get; internal set; }
    }
}
