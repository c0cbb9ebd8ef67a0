/*
 * Maps a message list for XmlSerializer. A Messaggi root's repeated Messaggio children fill
 * ListaMessaggi directly, with no wrapping list element. Each message carries Tipo and Visibile as
 * attributes and a nested Download element with a label and URL.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANDERIO.Validatore.Business
{
    [XmlRoot("Messaggi")]
    public class Messaggi
    {
        [XmlElement("Messaggio")]
        public List<Messaggio> ListaMessaggi { get; set; }
    }

    public class Messaggio
    {
        [XmlAttribute("Tipo")]
        public int Tipo { get; set; }

        [XmlAttribute("Visibile")]
        public bool Visibile { get; set; }

        [XmlElement("Titolo")]
        public string Titolo { get; set; }

        /// <summary>
        /// Validity and message dates are kept as strings, so any text in the XML deserializes
        /// without error and no date check is made here.
        /// </summary>
        [XmlElement("DataValiditaDA")]
        public string DataValiditaDA { get; set; }

        [XmlElement("DataValiditaA")]
        public string DataValiditaA { get; set; }

        [XmlElement("DataMessaggio")]
        public string DataMessaggio { get; set; }

        [XmlElement("Testo")]
        public string Testo { get; set; }

        /// <summary>
        /// Stays null when the Download element is absent from the message.
        /// </summary>
        [XmlElement("Download")]
        public Download Download { get; set; }        
    }

    public class Download
    {

        [XmlElement("Label")]
        public string Label { get; set; }

        [XmlElement("Url")]
        public string Url { get; set; }
    }
}
