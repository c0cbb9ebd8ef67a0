/*
 * Holds the eight settings for one extended-checks verification run and validates them once, in
 * the constructor. Each string must be non-blank and the dynamic value non-null. Properties are
 * assigned only after every check passes, so a failed argument leaves no partly filled object.
 */
using System;
using System.Data;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class VerificaControlliEstesiInput
    {
        public VerificaControlliEstesiInput(string ccFile, string logVal, string employeeDLL, string xsltRuntimeDLL, dynamic scriptDLL, string stylesheet, string indexPath, string currentPath)
        {
            if (string.IsNullOrWhiteSpace(ccFile))
            {
                throw new ArgumentOutOfRangeException(nameof(ccFile));
            }

            if (string.IsNullOrWhiteSpace(logVal))
            {
                throw new ArgumentOutOfRangeException(nameof(logVal));
            }

            if (string.IsNullOrWhiteSpace(employeeDLL))
            {
                throw new ArgumentOutOfRangeException(nameof(employeeDLL));
            }

            if (string.IsNullOrWhiteSpace(xsltRuntimeDLL))
            {
                throw new ArgumentOutOfRangeException(nameof(xsltRuntimeDLL));
            }

            // Being dynamic, scriptDLL gets only a null check; nothing about its shape is checked
            // here.
            if (scriptDLL == null)
            {
                throw new ArgumentOutOfRangeException(nameof(scriptDLL));
            }

            // These last three throw NoNullAllowedException, a DataException rather than an
            // ArgumentException, so handlers for argument errors will not catch them.
            if (string.IsNullOrWhiteSpace(stylesheet))
            {
                throw new NoNullAllowedException(nameof(stylesheet));
            }

            if (string.IsNullOrWhiteSpace(indexPath))
            {
                throw new NoNullAllowedException(nameof(indexPath));
            }

            if (string.IsNullOrWhiteSpace(currentPath))
            {
                throw new NoNullAllowedException(nameof(currentPath));
            }

            this.CCFile = ccFile;
            this.LogVal = logVal;
            this.EmployeeDLL = employeeDLL;
            this.XSLTRuntimeDLL = xsltRuntimeDLL;
            this.ScriptDLL = scriptDLL;
            this.Stylesheet = stylesheet;
            this.IndexPath = indexPath;
            this.CurrentPath = currentPath;
        }

        /// <summary>
        /// Internal setters let same-assembly code replace values later without the constructor's
        /// checks.
        /// </summary>
        public string CCFile { get; internal set; }
        public string LogVal { get; internal set; }
        public string EmployeeDLL { get; internal set; }
        public string XSLTRuntimeDLL { get; internal set; }
        public dynamic ScriptDLL { get; internal set; }
        public string Stylesheet { get; internal set; }
        public string IndexPath { get; internal set; }
        /// <summary>
        /// Unlike the rest, this setter is public, so any caller can change it after construction,
        /// blank values included.
        /// </summary>
        public string CurrentPath { get; set; }
    }
}
