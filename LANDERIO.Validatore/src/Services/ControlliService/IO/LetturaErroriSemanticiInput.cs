/*
 * Carries the LogVal file whose semantic errors are read. Construction fails with
 * ArgumentOutOfRangeException when the value is null, empty or whitespace.
 */
using System;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class LetturaErroriSemanticiInput
    {
        public string LogValFile { get; internal set; }

        public LetturaErroriSemanticiInput(string logValFile)
        {
            if (string.IsNullOrWhiteSpace(logValFile))
            {
                throw new System.ArgumentOutOfRangeException("File LogVal mancante");
            }
            LogValFile = logValFile;
        }
    }
}
