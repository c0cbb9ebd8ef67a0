/*
 * Holds the six string inputs for file analysis and optimization; the constructor sets each one,
 * and callers can only read them afterwards.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class AnalisiEOttimizzazioneFilesInput
    {
        public string CurrentPath { get; }
        public string CartellaControlliAttuale { get; }
        public string Employee { get; }
        public string XSLTRuntimeDLL { get; }
        public string WorkFolder { get; }
        public string FolderDiOrigine { get; }

        /// <summary>
        /// Assigns the arguments in the order they are declared. All six are strings, so swapped
        /// arguments still compile and land in the wrong property; keep call sites in this order.
        /// No null checks are made, so a null argument is stored as it is.
        /// </summary>
        public AnalisiEOttimizzazioneFilesInput(string currentPath, string cartellaControlliAttuale, string employee, string xsltRuntimeDLL, string workFolder, string folderDiOrigine)
        {
            CurrentPath = currentPath;
            CartellaControlliAttuale = cartellaControlliAttuale;
            Employee = employee;
            XSLTRuntimeDLL = xsltRuntimeDLL;
            WorkFolder = workFolder;
            FolderDiOrigine = folderDiOrigine;
        }
    }
}
