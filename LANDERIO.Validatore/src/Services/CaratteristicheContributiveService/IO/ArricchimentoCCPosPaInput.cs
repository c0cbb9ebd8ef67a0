using System;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    /// <summary>
    /// Holds the paths for the public-administration enrichment. Null, empty or blank values are
    /// rejected, so both properties are always set.
    /// </summary>
    public class ArricchimentoCCPosPaInput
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
        public ArricchimentoCCPosPaInput(string workspaceZipFolder, string tCTLFile)
        {
            // Validazione dei parametri di input

            if (string.IsNullOrWhiteSpace(workspaceZipFolder))
            {
                throw new ArgumentOutOfRangeException("workspaceZipFolder");
            }

            if (string.IsNullOrWhiteSpace(tCTLFile))
            {
                throw new ArgumentOutOfRangeException("tCTLFile");
            }

            //----------------

            ZipFolder = workspaceZipFolder;

            // Paths are stored as given, and existence is not checked here.
            TCTLFile = tCTLFile;
        }
    }
}
