/*
 * Result of the AggiuntaNamespaces step; unlike the other outputs, it holds the file as a plain
 * string and not as a FileBusiness.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class AggiuntaNamespacesOutput
    {
        public string AggiuntaNamespaceFile { get; set; }

        public AggiuntaNamespacesOutput() { }
    }
}
