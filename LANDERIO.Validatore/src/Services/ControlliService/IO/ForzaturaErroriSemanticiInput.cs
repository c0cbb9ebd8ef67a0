/*
 * Carries the zip folder path and CC file for forcing semantic errors; a blank percorsoCartellaZip
 * throws ArgumentOutOfRangeException.
 */
using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class ForzaturaErroriSemanticiInput
    {
        /// <summary>
        /// Public setter, so this path can be changed after construction, while CCFile cannot be
        /// changed outside the assembly.
        /// </summary>
        public string PercorsoCartellaZip { get; set; }
        public string CCFile { get; internal set; }

        public ForzaturaErroriSemanticiInput(string percorsoCartellaZip, string ccFile)
        {
            if (string.IsNullOrWhiteSpace(percorsoCartellaZip))
            {
                throw new ArgumentOutOfRangeException(nameof(percorsoCartellaZip));
            }
            if (string.IsNullOrWhiteSpace(percorsoCartellaZip))
            {
                throw new ArgumentOutOfRangeException(nameof(ccFile));
            }
            PercorsoCartellaZip = percorsoCartellaZip;
            CCFile = ccFile;
        }
    }
}
