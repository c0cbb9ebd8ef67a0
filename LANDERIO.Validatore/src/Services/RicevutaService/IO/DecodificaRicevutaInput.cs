/*
 * Inputs for the DecodificaRicevuta step; unlike the other inputs, the constructor turns its key
 * and IV from Base64 text into byte arrays.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class DecodificaRicevutaInput
    {
        public string XmlInput { get; set; }
        public byte[] AlgorithmKey { get; set; }
        public byte[] AlgorithmIV { get; set; }


        public DecodificaRicevutaInput(string xmlInput, string algorithmKey, string algorithmIV)
        {
            if (String.IsNullOrWhiteSpace(xmlInput)) throw new ArgumentOutOfRangeException(nameof(xmlInput));
            if (String.IsNullOrWhiteSpace(algorithmKey)) throw new ArgumentOutOfRangeException(nameof(algorithmKey));
            if (String.IsNullOrWhiteSpace(algorithmIV)) throw new ArgumentOutOfRangeException(nameof(algorithmIV));

            XmlInput = xmlInput;
            // Convert.FromBase64String throws FormatException on text that is not valid Base64, so
            // a malformed key or IV makes construction fail even though it passed the blank
            // checks.
            AlgorithmKey = Convert.FromBase64String(algorithmKey);
            AlgorithmIV = Convert.FromBase64String(algorithmIV);
        }
    }
}
