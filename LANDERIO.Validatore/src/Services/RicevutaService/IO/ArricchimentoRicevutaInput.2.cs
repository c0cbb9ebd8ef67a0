/*
 * Inputs for the ArricchimentoRicevuta step: an envelope string and a Base64 string, each required
 * to be non-blank.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class ArricchimentoRicevutaInput
    {
        public string Envelope { get; internal set; }
        public string Base64 { get; internal set; }

        public ArricchimentoRicevutaInput(string envelope, string base64)
        {
            if (String.IsNullOrWhiteSpace(envelope)) throw new ArgumentOutOfRangeException(nameof(envelope));
            // Only blankness is checked, and the text is stored undecoded, unlike
            // DecodificaRicevutaInput, which decodes its Base64 arguments.
            if (String.IsNullOrWhiteSpace(base64)) throw new ArgumentOutOfRangeException(nameof(base64));

            Envelope = envelope;
            Base64 = base64;
        }
    }
}
