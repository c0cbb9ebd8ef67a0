using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    /// <summary>
    /// Modello elenco messaggi gestiti nell'elaborazione
    /// </summary>
    [CollectionDataContract()]
    public class AreaMessaggi : List<Messaggio>
    {
        
    }
}
