/*
 * Result of the AggiuntaContatori step, exposing the produced file as a FileBusiness with a public
 * setter.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class AggiuntaContatoriOutput
    {
        public FileBusiness OutputFile { get; set; }

        public AggiuntaContatoriOutput() { }
    }
}
