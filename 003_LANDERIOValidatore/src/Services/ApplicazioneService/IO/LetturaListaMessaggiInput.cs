/*
 * Bundles a password, endpoint URL, integer IdApplicazione and message type for reading a message
 * list.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaListaMessaggiInput
    {
        public string Password { get; }
        public string? EndpointUrl { get; }
        public int IdApplicazione { get; }
        public string? TipoMessaggio { get; }
    }
}
