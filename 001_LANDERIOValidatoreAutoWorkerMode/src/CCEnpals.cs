/*
 * Reads an XML file with a NewDataSet root into this list, one record per PosSportSpet element,
 * each with five string fields. Restore deserializes a fresh list of the same type and appends its
 * items here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[XmlRoot(ElementName = "PosSportSpet")]
[XmlType(TypeName = "PosSportSpet")]
public class RecordCCEnpals
{
    [XmlElement("CodiceGruppo")]
    public string CodiceGruppo { get; set; }
    
    [XmlElement("NumeroAttivita")]
    public string NumeroAttivita { get; set; }
    
    /// <summary>
    /// AnnoMese
    /// </summary>
    [XmlElement("Periodo")]
    public string Periodo { get; set; }
    
    [XmlElement("Denominazione")]
    public string Denominazione { get; set; }
    
    [XmlElement("CodiceCategoria")]
    public string CodiceCategoria { get; set; }
}

[XmlRoot(ElementName = "NewDataSet")]
public class CCEnpals : List<RecordCCEnpals>
{
    public void Restore(string fileName) {
        var xmlSerializer = new XmlSerializer(this.GetType());
        // Clearing comes before the file is opened, so a missing or malformed file throws with the
        // list already empty.
        this.Clear();
        using (var textReader = new StreamReader(fileName)) {
            this.AddRange((IEnumerable<RecordCCEnpals>)xmlSerializer.Deserialize(textReader)!);
        }
    }
}
