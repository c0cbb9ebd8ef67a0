/*
 * Network proxy settings: mode, protocol, credentials, domain, server name and port, with an empty
 * data-contract namespace so it can be read by DataContractSerializer and by XmlSerializer.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    [DataContract(Namespace = "")]
    public class ProxyRete
    {
        /// <summary>
        /// XmlSerializer writes Modalita as an attribute, but DataContractSerializer ignores
        /// XmlAttribute and writes it as an element.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public ModalitaProxy Modalita { get; set; }

        [DataMember]
        public String Protocollo { get; set; }

        [DataMember]
        public String Utente { get; set; }

        [DataMember]
        public String Password { get; set; }

        [DataMember]
        public String Dominio { get; set; }

        [DataMember]
        public String NomeServer { get; set; }

        [DataMember]
        public Int32 NumeroPorta { get; set; }
    }
}
