/*
 * Result of the CompressioneFileElaborato step, holding a Base64 string that only the same
 * assembly can set.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class CompressioneFileElaboratoOutput
    {
        public CompressioneFileElaboratoOutput() { }

        public string Base64 { get; internal set; }
    }

}
