/*
 * Result of the AggiuntaErroriControlliEstesi step, holding its output as a FileBusiness that
 * callers assign directly.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class AggiuntaErroriControlliEstesiOutput
    {
        public FileBusiness AggiuntaNamespaceFileEmens { get; set; }

        public AggiuntaErroriControlliEstesiOutput() { }
    }
}
