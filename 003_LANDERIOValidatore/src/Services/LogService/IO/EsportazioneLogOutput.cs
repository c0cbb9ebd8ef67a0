/*
 * Result of the log export, returned as a File byte array.
 */
namespace LANDERIO.Validatore.Services.LogService.IO
{
    public class EsportazioneLogOutput
    {
        public byte[] File { get; }
    }
}
