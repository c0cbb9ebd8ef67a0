using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[XmlRoot(ElementName = "PosDMAGCC")]
[XmlType(TypeName = "PosDMAGCC")]
public class RecordCCDMAG
{
    /// <summary>
    /// La chiave CIDA è composta dalla Matricola + Amese + CF + CodComune
    /// </summary>
    [XmlElement("CIDA")]
    public string CIDA { get; set; }
    
    /// <summary>
    /// Anno Mese della Denuncia
    /// </summary>
    [XmlElement("AnnoMeseDenuncia")]
    public string AnnoMeseDenuncia { get; set; }
    
    /// <summary>
    /// Il codice istat della in forza nell'anno mese dal quale è composta la chiave. Ad es. Matricola=360188055
    /// e Anno Mese 200901 restituirà il codice istat in forza a quella data
    /// </summary>
    [XmlElement("CodiceISTATAzienda")]
    public string CodiceISTATAzienda { get; set; }
    
    /// <summary>
    /// Codice progressivo azienda
    /// </summary>
    [XmlElement("CodiceProgressivoAzienda")]
    public string CodiceProgressivoAzienda { get; set; }
    
    /// <summary>
    /// Tipo Ditta 1
    /// </summary>
    [XmlElement("TipoDitta1")]
    public string TipoDitta1 { get; set; }
    
    /// <summary>
    /// Tipo Ditta 2
    /// </summary>
    [XmlElement("TipoDitta2")]
    public string TipoDitta2 { get; set; }
    
    /// <summary>
    /// Codice Fiscale Azienda o Lavoratore a secondo che si tratti di una verifica codici azienda o compatibilità
    /// </summary>
    [XmlElement("CodiceFiscale")]
    public string CodiceFiscale { get; set; }
    
    /// <summary>
    /// Esito 
    /// </summary>
    [XmlElement("Esito")]
    public string Esito { get; set; }
    
    /// <summary>
    /// Errore eventuale
    /// </summary>
    [XmlElement("MotivoErrore")]
    public string MotivoErrore { get; set; }
}


/// <summary>
/// The class is itself a List, so serializing this type reads a NewDataSet root whose children are
/// PosDMAGCC elements, one per record.
/// </summary>
[XmlRoot(ElementName = "NewDataSet")]
public class CCGMAG : List<RecordCCDMAG>
{
    /// <summary>
    /// Any existing records are dropped before loading; if the file is missing or not valid XML,
    /// the exception surfaces after the list has already been emptied.
    /// </summary>
    public void Restore(string fileName) {
        var xmlSerializer = new XmlSerializer(this.GetType());
        this.Clear();
        using (var textReader = new StreamReader(fileName)) {
            // The deserializer yields a new list of the same type, so its items are copied into
            // this instance to keep existing references valid.
            this.AddRange((IEnumerable<RecordCCDMAG>)xmlSerializer.Deserialize(textReader)!);
        }
    }
}
