/*
 * Result of the PosSportSpet enrichment; XmlOutput is its only value and has a setter.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCPosSportSpetOutput
    {
        public string XmlOutput { get; set; }
    }
}
