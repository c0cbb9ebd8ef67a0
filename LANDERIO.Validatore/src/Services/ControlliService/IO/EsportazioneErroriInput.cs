/*
 * Carries the LogVal file and input file needed to export errors, and refuses blank values at
 * construction.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class EsportazioneErroriInput
    {
        public string LogValFile { get; internal set; }

        public string InputFile { get; internal set; }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a null, empty or whitespace value, checking
        /// logValFile first; the setters are internal, so outside code cannot change the values
        /// afterwards.
        /// </summary>
        public EsportazioneErroriInput(string logValFile, string inputFile)
        {
            if (string.IsNullOrWhiteSpace(logValFile))
            {
                throw new System.ArgumentOutOfRangeException("File LogVal mancante");
            }
            if (string.IsNullOrWhiteSpace(inputFile))
            {
                throw new System.ArgumentOutOfRangeException("File di input mancante");
            }
            LogValFile = logValFile;
            InputFile = inputFile;
        }
    }
}
