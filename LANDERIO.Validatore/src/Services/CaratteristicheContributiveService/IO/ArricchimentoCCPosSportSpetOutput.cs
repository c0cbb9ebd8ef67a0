/*
 * Result holder with a single XmlOutput string that any caller can set.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCPosSportSpetOutput
    {
        public string XmlOutput { get; set; }
    }
}
