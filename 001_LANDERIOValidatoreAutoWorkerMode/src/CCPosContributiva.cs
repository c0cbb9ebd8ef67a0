/*
 * Loads an XML file with a DocumentElement root into this list, one record per PosContributiva
 * element, each with thirteen string fields. Restore deserializes a separate list of the same type
 * and appends its items here, without parsing or checking any value.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[XmlRoot(ElementName = "PosContributiva")]
[XmlType("PosContributiva")]
public class RecordCCPosContributiva
{
    /// <summary>
    /// Matricola (unica o denuncia individuale)
    /// </summary>
    [XmlElement("Matricola")]
    public string Matricola { get; set; }
    
    [XmlElement("AnnoMese")]
    public string AnnoMese { get; set; }
    
    [XmlElement("CSC")]
    public string CSC { get; set; }
    
    [XmlElement("StringaCA")]
    public string StringaCA { get; set; }
    
    [XmlElement("SedeCompetente")]
    public string SedeCompetente { get; set; }
    
    [XmlElement("RaccUL")]
    public string RaccUL { get; set; }
    
    [XmlElement("CodiceFiscaleAzienda")]
    public string CodiceFiscaleAzienda { get; set; }
    
    [XmlElement("DataInizioAttivita")]
    public string DataInizioAttivita { get; set; }
    
    [XmlElement("DataVariazioneStato")]
    public string DataVariazioneStato { get; set; }
    
    [XmlElement("TipoCessazione")]
    public string TipoCessazione { get; set; }
    
    [XmlElement("PresenzaSospensioni")]
    public string PresenzaSospensioni { get; set; }
    
    [XmlElement("PeriodiInterruzione")]
    public string PeriodiInterruzione { get; set; }

    [XmlElement("UnitaProduttive")]
    public string UnitaProduttive { get; set; }
}

/// <summary>
/// This root is DocumentElement, not NewDataSet as in the other list types, so the file's root
/// element must carry this name or deserialization throws.
/// </summary>
[XmlRoot(ElementName = "DocumentElement")]
public class CCPosContributiva : List<RecordCCPosContributiva>
{
    public void Restore(string fileName) {
        var xmlSerializer = new XmlSerializer(this.GetType());
        // The list is emptied before the file is opened, so a failed read leaves it empty.
        this.Clear();
        using (var textReader = new StreamReader(fileName)) {
            this.AddRange((IEnumerable<RecordCCPosContributiva>)xmlSerializer.Deserialize(textReader)!);
        }
    }
}
