/*
 * XML shape of a message list read by XmlSerializer: a root <Messaggi> element whose repeated
 * <Messaggio> children fill ListaMessaggi. Each message has Tipo and Visibile as attributes; its
 * title, validity bounds, date and text are child elements. An optional Download element holds a
 * label and a URL. Dates stay strings and are not parsed here.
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
        /// <summary>
        /// Read as an int attribute, so non-numeric text makes deserialization fail; Visibile is
        /// read the same way as an XML boolean.
        /// </summary>
        [XmlAttribute("Tipo")]
        public int Tipo
        {
            get;
            set;
        }

        [XmlAttribute("Visibile")]
        public bool Visibile
        {
            get;
            set;
        }

        [XmlElement("Titolo")]
        public string Titolo
        {
            get;
            set;
        }

        [XmlElement("DataValiditaDA")]
        public string DataValiditaDA
        {
            get;
            set;
        }

        [XmlElement("DataValiditaA")]
        public string DataValiditaA
        {
            get;
            set;
        }

        [XmlElement("DataMessaggio")]
        public string DataMessaggio
        {
            get;
            set;
        }

        [XmlElement("Testo")]
        public string Testo
        {
            get;
            set;
        }

        /// <summary>
        /// A message with no Download element leaves this property null.
        /// </summary>
        [XmlElement("Download")]
        public Download Download
        {
            get;
            set;
        }
    }
    public class Download
    {
        [XmlElement("Label")]
        public string Label
        {
            get;
            set;
        }

        [XmlElement("Url")]
        public string Url
        {
            get;
            set;
        }
    }
}
