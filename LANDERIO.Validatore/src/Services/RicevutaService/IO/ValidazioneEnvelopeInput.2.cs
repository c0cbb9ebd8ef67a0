/*
 * Holds the envelope and XSD file for validation; either one blank throws
 * ArgumentOutOfRangeException naming the parameter, and the internal setters keep the values fixed
 * outside this assembly.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class ValidazioneEnvelopeInput {
        public string Envelope { get; internal set; }
        public string FileXSD { get; internal set; }

        public ValidazioneEnvelopeInput(
            string envelope,
            string fileXSD
        ) {
            if (string.IsNullOrWhiteSpace(envelope)) throw new ArgumentOutOfRangeException("envelope");
            if (string.IsNullOrWhiteSpace(fileXSD)) throw new ArgumentOutOfRangeException("fileXSD");


            this.Envelope = envelope;
            this.FileXSD = fileXSD;
        }
    }
}
