/*
 * Carries the arguments of a log export and rejects blank values for all of them except PathDb at
 * construction.
 */
using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.Services.LogService.IO {
    public class EsportazioneLogInput {
        public string CurrentPath { get; set; }
        public string IdFlusso { get; set; }
        public string File { get; set; }
        public string PathDb { get; set; }

        public EsportazioneLogInput(
            string currentPath,
            string idFlusso,
            string file,
            string pathDb
        ) {
            // Each blank check throws a plain Exception whose message is only the parameter name;
            // pathDb may still be null or empty.
            if (String.IsNullOrWhiteSpace(currentPath)) throw new Exception("currentPath");
            if (String.IsNullOrWhiteSpace(idFlusso)) throw new Exception("idFlusso");
            if (String.IsNullOrWhiteSpace(file)) throw new Exception("file");

            this.CurrentPath = currentPath;
            this.IdFlusso = idFlusso;
            this.File = file;
            this.PathDb = pathDb;
        }
    }
}
