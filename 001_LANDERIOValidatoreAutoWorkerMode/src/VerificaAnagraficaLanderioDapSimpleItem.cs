/*
 * Maps an XML result that carries an Esito attribute and a sequence of RigaErrore rows, each made
 * of string fields read from same-named elements. The result class is itself the list of rows and
 * implements IXmlSerializable. It reads and writes the attribute and the rows by hand, using a
 * per-row XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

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

/// <summary>
/// Classe di response per la verifica anagrafica LANDERIO
/// </summary>
[XmlRoot(ElementName = "VerificaAnagraficaExLANNOVANResult")]
public class VerificaAnagraficaExLANNOVANResult : List<RigaErrore>, IXmlSerializable
{
  [XmlAttribute("Esito")]
  public string Esito { get; set; }

  public XmlSchema GetSchema() => null;

  public void ReadXml(XmlReader reader)
  {
    Esito = reader.GetAttribute("Esito");
    Clear();
    // An empty element has no children and no end tag, so one Read consumes it and the list stays
    // empty after Clear.
    if (reader.IsEmptyElement)
    {
      reader.Read();
      return;
    }
    reader.ReadStartElement();
    var rowSerializer = new XmlSerializer(typeof(RigaErrore));
    reader.MoveToContent();
    while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
    {
      // Only RigaErrore elements become rows, and any other child element is skipped.
      // MoveToContent passes over whitespace and comments before each check.
      if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "RigaErrore")
        Add((RigaErrore)rowSerializer.Deserialize(reader));
      else
        reader.Skip();
      reader.MoveToContent();
    }
    reader.ReadEndElement();
  }

  public void WriteXml(XmlWriter writer)
  {
    if (Esito != null)
      writer.WriteAttributeString("Esito", Esito);
    var rowSerializer = new XmlSerializer(typeof(RigaErrore));
    var ns = new XmlSerializerNamespaces();
    // The empty prefix mapping stops the serializer from adding xsi and xsd namespace declarations
    // to every row.
    ns.Add("", "");
    foreach (var riga in this)
      rowSerializer.Serialize(writer, riga, ns);
  }
}
