/*
 * Result of the PosAgri enrichment; XmlOutput is its only value and has a setter.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class ArricchimentoCCPosAgriOutput
    {
        public string XmlOutput { get; set; }
    }
}
