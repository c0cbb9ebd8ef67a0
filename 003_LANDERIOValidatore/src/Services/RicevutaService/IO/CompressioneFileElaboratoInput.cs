/*
 * CompressioneFileElaborato reads only AggiuntaNamespaceFile, the file it encodes and converts to
 * Base64.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class CompressioneFileElaboratoInput
    {
        public string CurrentPath { get; }
        public string AggiuntaNamespaceFile { get; }
    }
}
