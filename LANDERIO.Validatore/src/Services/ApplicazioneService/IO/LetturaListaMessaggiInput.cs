/*
 * Input for reading a message list: a password, an endpoint URL, an application id and a message
 * type. The constructor stores all four without validation. Their setters are internal, so code
 * outside the assembly cannot change them afterwards.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaListaMessaggiInput
    {
        public string Password { get; internal set; }
        public string EndpointUrl { get; internal set; }
        public int IdApplicazione { get; internal set; }
        public string TipoMessaggio { get; internal set; }
        public LetturaListaMessaggiInput(string password, string endpointUrl, int idApplicazione, string tipoMessaggio)
        {
            Password = password;
            EndpointUrl = endpointUrl;
            IdApplicazione = idApplicazione;
            TipoMessaggio = tipoMessaggio;
        }
    }

}
