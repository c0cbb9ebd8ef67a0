using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    /// <summary>
    /// Modello messaggio gestito nell'elaborazione
    /// </summary>
    [DataContractAttribute(Namespace = "")]
    public class Messaggio
    {
        /// <summary>
        /// Gravità del messaggio
        /// </summary>
        [DataMemberAttribute]
        [XmlAttribute]
        public GravitaMessaggio Gravita { get; set; }
        /// <summary>
        /// Nome del file di riferimento del messaggio
        /// </summary>
        [DataMemberAttribute]
        [XmlAttribute]
        public string NomeFile { get; set; }
        /// <summary>
        /// Testo del messaggio
        /// </summary>
        [DataMemberAttribute]
        public string Testo { get; set; }
    }
}
