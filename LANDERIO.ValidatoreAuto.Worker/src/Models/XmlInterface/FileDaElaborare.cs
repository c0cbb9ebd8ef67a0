/*
 * Describes one file to process: its path, its exception text and its execution mode. Modalita is
 * written as an XML attribute and defaults to Esecuzione, and both strings default to empty.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[DataContract(Namespace = "")]
public class FileDaElaborare
{
    public FileDaElaborare()
    {
        Modalita = ModalitaEsecuzione.Esecuzione;
        Percorso = string.Empty;
        Eccezioni = string.Empty;
    }

    [DataMember, XmlAttribute]
    public ModalitaEsecuzione Modalita { get; set; }

    [DataMember]
    public string Percorso { get; set; }

    [DataMember]
    public string Eccezioni { get; set; }
}
