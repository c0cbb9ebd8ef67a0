/*
 * Returns the generated Envelope, settable only inside this assembly and null until set.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class GenerazioneEnvelopeOutput {
        public FileBusiness Envelope { get; internal set; }
    }
}
