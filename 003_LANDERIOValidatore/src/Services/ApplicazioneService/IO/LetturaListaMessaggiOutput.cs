/*
 * Returns the messages in a list that starts empty rather than null.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaListaMessaggiOutput
    {
        public List<Messaggio> ListaMessaggi { get; set; } = new List<Messaggio>();
    }
}
