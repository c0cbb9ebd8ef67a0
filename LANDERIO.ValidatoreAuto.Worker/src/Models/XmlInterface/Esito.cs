/*
 * Holds the error rows of a registry check result and reloads them from an XML file. RigaErrore
 * maps one row to ten string elements for XmlSerializer. VerificaAnagraficaExLANNOVANResult is a
 * list of those rows that also carries an Esito attribute. Restore rebuilds that list with LINQ to
 * XML instead of the serializer and turns every missing child element into an empty string, so
 * after a load no row field is null.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface
{
    [XmlRoot(ElementName = "RigaErrore")]
    public class RigaErrore
    {
        [XmlElement("IdRiga")]
        public string IdRiga { get; set; }
        [XmlElement("Anno")]
        public string Anno { get; set; }
        [XmlElement("Mese")]
        public string Mese { get; set; }
        [XmlElement("CFAzienda_DICH")]
        public string CFAzienda_DICH { get; set; }
        [XmlElement("PRGAZIENDA_DICH")]
        public string PRGAZIENDA_DICH { get; set; }
        [XmlElement("CFAzienda_APP")]
        public string CFAzienda_APP { get; set; }
        [XmlElement("PRGAZIENDA_APP")]
        public string PRGAZIENDA_APP { get; set; }
        [XmlElement("DataInizio")]
        public string DataInizio { get; set; }
        [XmlElement("DataFine")]
        public string DataFine { get; set; }
        [XmlElement("MotivoErrore")]
        public string MotivoErrore { get; set; }
    }


    [XmlRoot(ElementName = "VerificaAnagraficaExLANNOVANResult")]
    public class VerificaAnagraficaExLANNOVANResult : List<RigaErrore>
    {
        [XmlAttribute("Esito")]
        public string Esito { get; set; }

        /// <summary>
        /// Replaces the current contents rather than adding to them. Because Clear runs before
        /// XDocument.Load, a missing or malformed file leaves the list empty instead of holding the
        /// old rows.
        /// </summary>
        public void Restore(string fileName)
        {
            this.Clear();

            XDocument xdoc = XDocument.Load(fileName);

            // The root must carry an Esito attribute: without it Attribute returns null and
            // reading Value throws NullReferenceException, after the list has already been
            // cleared.
            this.Esito = xdoc.Root.Attribute("Esito").Value;
            // Descendants matches RigaErrore at any depth under the root, not only direct
            // children, and rows are added in document order. Each absent child becomes
            // string.Empty; for example, a row with no DataFine element yields DataFine == "".
            xdoc.Root.Descendants("RigaErrore").ToList().ForEach(r =>
            {
                this.Add(new RigaErrore()
                {
                    Anno = r.Element("Anno") != null ? r.Element("Anno").Value : string.Empty,
                    CFAzienda_APP = r.Element("CFAzienda_APP") != null ? r.Element("CFAzienda_APP").Value : string.Empty,
                    CFAzienda_DICH = r.Element("CFAzienda_DICH") != null ? r.Element("CFAzienda_DICH").Value : string.Empty,
                    DataFine = r.Element("DataFine") != null ? r.Element("DataFine").Value : string.Empty,
                    DataInizio = r.Element("DataInizio") != null ? r.Element("DataInizio").Value : string.Empty,
                    IdRiga = r.Element("IdRiga") != null ? r.Element("IdRiga").Value : string.Empty,
                    Mese = r.Element("Mese") != null ? r.Element("Mese").Value : string.Empty,
                    MotivoErrore = r.Element("MotivoErrore") != null ? r.Element("MotivoErrore").Value : string.Empty,
                    PRGAZIENDA_APP = r.Element("PRGAZIENDA_APP") != null ? r.Element("PRGAZIENDA_APP").Value : string.Empty,
                    PRGAZIENDA_DICH = r.Element("PRGAZIENDA_DICH") != null ? r.Element("PRGAZIENDA_DICH").Value : string.Empty,
                });
            });
        }
    }
}
