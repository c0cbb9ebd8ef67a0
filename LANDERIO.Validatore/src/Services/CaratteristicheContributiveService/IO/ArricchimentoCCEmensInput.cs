using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds the paths for the EMENS enrichment step. The constructor rejects null, empty or blank
    /// values, so an instance always carries both paths.
    /// </summary>
    public class ArricchimentoCCEmensInput
    {
        /// <summary>
        ///  temporary working folder containing extracted zip files
        /// </summary>
        public string ZipFolder { get; internal set; }

        /// <summary>
        /// the TCTL Xml input file
        /// </summary>
        public string TCTLFile { get; internal set; }

        //-----------------
        // IMPLEMENTATIONS
        //-----------------

        /// <summary>
        ///  Required parameters will be controlled by the constructor.
        /// </summary>
        /// <param name="workspaceZipFolder">
        ///  temporary working folder containing extracted zip files
        /// </param>
        /// <param name="tCTLFile">
        ///  the TCTL Xml input file
        /// </param>
        public ArricchimentoCCEmensInput(string workspaceZipFolder, string tCTLFile)
        {
            // Validazione dei parametri di input

            if (string.IsNullOrWhiteSpace(workspaceZipFolder))
            {
                // Blank input throws ArgumentOutOfRangeException, not ArgumentNullException, with
                // the parameter name as the message key.
                throw new ArgumentOutOfRangeException("workspaceZipFolder");
            }

            if (string.IsNullOrWhiteSpace(tCTLFile))
            {
                throw new ArgumentOutOfRangeException("tCTLFile");
            }

            //----------------

            ZipFolder = workspaceZipFolder;

            // Both paths are stored as given. Their existence on disk is not checked here.
            TCTLFile = tCTLFile;
        }
    }
}
