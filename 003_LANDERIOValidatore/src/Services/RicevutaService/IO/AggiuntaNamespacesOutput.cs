/*
 * Holds the full path of the file the namespace transform wrote.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class AggiuntaNamespacesOutput
    {
        public string AggiuntaNamespaceFile { get; set; }
    }
}
