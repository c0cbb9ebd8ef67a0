/*
 * Envelope file from GenerazioneEnvelope; stays null if that step throws.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class GenerazioneEnvelopeOutput
    {
        public FileBusiness Envelope { get; internal set; }
    }
}
