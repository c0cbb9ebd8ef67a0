/*
 * Input for the envelope validation, pairing the Envelope string with FileXSD.
 */
using LANDERIO.Validatore.Business;
using System.Xml.Schema;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class ValidazioneEnvelopeInput
    {
        public string Envelope { get; }

        public string FileXSD { get; }
    }
}
