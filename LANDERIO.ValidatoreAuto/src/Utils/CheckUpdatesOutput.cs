
/*
 * Pairs an ExitCode with a URL string as one mutable result.
 */
namespace LANDERIO.ValidatoreAuto.Utils
{
    internal class CheckUpdatesOutput
    {
        public ExitCode ExitCode { get; set; }
        /// <summary>
        /// The null! initializer only silences nullable warnings; Url starts null.
        /// </summary>
        public string Url { get; set; } = null!;

    }
}
