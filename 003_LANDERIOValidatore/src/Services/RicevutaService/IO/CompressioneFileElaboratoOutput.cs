/*
 * Base64 text of the radix-encoded file bytes, set within the assembly.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class CompressioneFileElaboratoOutput
    {
        public string Base64 { get; internal set; }
    }
}
