/*
 * Holds the per-file results. Corrente picks the entry whose NomeFile matches the file-name part
 * of Interface.Ambiente.File_UNIEMENSInputFilePath, ignoring case.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[CollectionDataContract]
public class EsitiElaborazione : List<EsitoElaborazione>
{
    [XmlIgnore]
    public UniEMensIndivAutoInterface Interface { get; set; }

    public EsitoElaborazione Corrente
    {
        get
        {
            EsitoElaborazione _result = null;
            // Interface must be set first. An empty path or no match gives null. For example, a
            // path ending in ABC.xml matches the NomeFile "abc.XML".
            if (!string.IsNullOrEmpty(Interface.Ambiente.File_UNIEMENSInputFilePath))
            {
                _result = this.Find(e => e.NomeFile.Equals(Path.GetFileName(Interface.Ambiente.File_UNIEMENSInputFilePath), StringComparison.InvariantCultureIgnoreCase));
            }
            return _result;
        }
    }
}
