/*
 * Returns the replace result as ReplaceFile, null until the service sets it.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class EsecuzioneReplaceOutput {
        public FileBusiness ReplaceFile { get; set; }
    }
}
