/*
 * Holds the Messaggio items returned by a message-list read; the list has no initializer, so it
 * starts null.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaListaMessaggiOutput
    {
        public List<Messaggio> ListaMessaggi { get; set; }
    }

}
