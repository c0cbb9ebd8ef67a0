/*
 * Carries the counter step's output file, set only under tracing.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class AggiuntaContatoriOutput
    {
        public FileBusiness OutputFile { get; set; }
    }
}
