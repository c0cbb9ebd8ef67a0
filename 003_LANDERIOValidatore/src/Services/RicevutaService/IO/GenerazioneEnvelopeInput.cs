/*
 * Envelope-generation input: GenerazioneEnvelope and GenerazioneEnvelopeDistinta transform
 * ReplaceFile with Stylesheet. ScriptDLL builds a new script object on every read from
 * FolderSuccess, ReplaceFile and TimeStampRichiestaCCDMAG, so those must be set before it is read.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public partial class GenerazioneEnvelopeInput
    {
        public string XSLTRuntimeDLL { get { return runtimeDLLNamespaceRenderReceipt; } }
        public object ScriptDLL { get { return new ProduzioneRicevutaScript(FolderSuccess, ReplaceFile, TimeStampRichiestaCCDMAG); } }
        public string ReplaceFile { get; set; }
        public string? Stylesheet { get; set; }
        public string? IndexPath { get; set; }
        public string? LogValPath { get; set; }
        public string? Ricevuta { get; set; }
        public DateTime? TimeStampRichiestaCCDMAG { get; set; }
    }
}
