namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Result of the contributive-positions enrichment. It holds the enriched file path.
    /// </summary>
    public class ArricchimentoCCPosContributiveOutput
    {
        /// <summary>
        /// the enriched CC file following the latest CC format
        /// </summary>
        public string CCFile { get; internal set; }
    }
}
