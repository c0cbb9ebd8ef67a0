/*
 * Result holder with a single XmlOutput string that any caller can set.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCPosAgriOutput
    {
        public string XmlOutput { get; set; }
    }
}
