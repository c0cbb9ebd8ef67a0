/*
 * Loads rows from an XML file into this list through DataSet.ReadXml, one RecordCCEnpals per row
 * of the single inferred table, with each of the five columns copied as a string. The XmlRoot and
 * XmlElement attributes give the element names for XmlSerializer, but Restore reads through
 * DataSet and does not use them.
 */
using System.Data;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[XmlRoot(ElementName = "PosSportSpet")]
public class RecordCCEnpals
{
    [XmlElement("CodiceGruppo")]
    public string CodiceGruppo { get; set; }

    [XmlElement("NumeroAttivita")]
    public string NumeroAttivita { get; set; }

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
    public void Restore(string fileName)
    {
        this.Clear();
        DataSet _dataSet = new DataSet();
        _dataSet.ReadXml(fileName);
        // Clear has already run, so if ReadXml infers zero tables or several, the list is left
        // empty. Each named column must exist, or the row indexer throws. A DBNull cell becomes an
        // empty string.
        if (_dataSet.Tables.Count == 1)
        {
            foreach (DataRow row in _dataSet.Tables[0].Rows)
            {
                this.Add(
                    new RecordCCEnpals() {
                        CodiceGruppo = Convert.ToString(row["CodiceGruppo"]),
                        NumeroAttivita = Convert.ToString(row["NumeroAttivita"]),
                        Periodo = Convert.ToString(row["Periodo"]),
                        Denominazione = Convert.ToString(row["Denominazione"]),
                        CodiceCategoria = Convert.ToString(row["CodiceCategoria"])
                    }
                );
            }
        }
    }
}
