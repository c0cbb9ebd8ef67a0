/*
 * Inputs for the CompressioneFileElaborato step: a current path and an AggiuntaNamespaceFile
 * string. Each is rejected with ArgumentOutOfRangeException when null, empty or whitespace, and
 * both are read-only outside the assembly.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class CompressioneFileElaboratoInput
    {
        public string CurrentPath { get; internal set; }
        public string AggiuntaNamespaceFile { get; internal set; }

        public CompressioneFileElaboratoInput(string currentPath, string aggiuntaNamespaceFile)
        {
            if (String.IsNullOrWhiteSpace(currentPath)) throw new ArgumentOutOfRangeException(nameof(currentPath));
            if (String.IsNullOrWhiteSpace(aggiuntaNamespaceFile)) throw new ArgumentOutOfRangeException(nameof(aggiuntaNamespaceFile));

            CurrentPath = currentPath;
            AggiuntaNamespaceFile = aggiuntaNamespaceFile;
        }
    }
}
