/*
 * Inputs for the CodificaRicevuta step: an XML input, an envelope and an output path, which must
 * all be non-blank, plus a password.
 */
using LANDERIO.Validatore.Business;
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class CodificaRicevutaInput
    {
        public string XMLInput { get; internal set; }
        public string Envelope { get; internal set; }
        public string FileOutput { get; internal set; }
        /// <summary>
        /// Password has no check, so it may be null or empty, and its public setter lets callers
        /// replace it after construction, unlike the other three properties.
        /// </summary>
        public string Password { get; set; }

        public CodificaRicevutaInput(string xmlInput, string envelope, string fileOutput, string password)
        {
            if (String.IsNullOrWhiteSpace(xmlInput)) throw new ArgumentOutOfRangeException(nameof(xmlInput));
            if (String.IsNullOrWhiteSpace(envelope)) throw new ArgumentOutOfRangeException(nameof(envelope));
            if (String.IsNullOrWhiteSpace(fileOutput)) throw new ArgumentOutOfRangeException(nameof(fileOutput));

            XMLInput = xmlInput;
            Envelope = envelope;
            FileOutput = fileOutput;
            Password = password;
        }
    }
}
