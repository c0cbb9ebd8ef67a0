/*
 * Fills the list with RecordCCDMAG items from an XML file read through DataSet.ReadXml, one item
 * per row of its only table, with nine named columns copied as strings. Restore clears the list
 * first, so each call replaces the contents instead of appending to them.
 */
using System.Data;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[XmlRoot(ElementName = "NewDataSet")]
public class CCGMAG : List<RecordCCDMAG>
{
    public void Restore(string fileName)
    {
        this.Clear();
        DataSet _dataSet = new DataSet();
        _dataSet.ReadXml(fileName);
        // Any other table count leaves the list empty, and a missing column makes the row indexer
        // throw.
        if (_dataSet.Tables.Count == 1)
        {
            foreach (DataRow row in _dataSet.Tables[0].Rows)
            {
                this.Add(
                    new RecordCCDMAG() {
                        CIDA = Convert.ToString(row["CIDA"]),
                        AnnoMeseDenuncia = Convert.ToString(row["AnnoMeseDenuncia"]),
                        CodiceISTATAzienda = Convert.ToString(row["CodiceISTATAzienda"]),
                        CodiceProgressivoAzienda = Convert.ToString(row["CodiceProgressivoAzienda"]),
                        TipoDitta1 = Convert.ToString(row["TipoDitta1"]),
                        TipoDitta2 = Convert.ToString(row["TipoDitta2"]),
                        CodiceFiscale = Convert.ToString(row["CodiceFiscale"]),
                        Esito = Convert.ToString(row["Esito"]),
                        MotivoErrore = Convert.ToString(row["MotivoErrore"])
                    }
                );
            }
        }
    }
}
