/*
 * Holder for the extended-checks result; RicevutaService returns it with the file unset.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class AggiuntaErroriControlliEstesiOutput
    {
        public FileBusiness AggiuntaNamespaceFileEmens { get; set; }
    }
}
