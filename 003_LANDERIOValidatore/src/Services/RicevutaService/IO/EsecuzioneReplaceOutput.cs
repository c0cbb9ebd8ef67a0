/*
 * Holds the replace step's output file, set only under tracing.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class EsecuzioneReplaceOutput
    {
        public FileBusiness ReplaceFile { get; set; }
    }
}
