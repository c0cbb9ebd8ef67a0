namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Result of the EMENS enrichment. It carries the path of the enriched file.
    /// </summary>
    public class ArricchimentoCCEmensOutput
    {
        /// <summary>
        /// the enriched CC file following the latest CC format
        /// </summary>
        public string CCFile { get; internal set; }
    }
}
