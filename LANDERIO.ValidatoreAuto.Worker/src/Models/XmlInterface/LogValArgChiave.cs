/*
 * Maps the XML arg and chiave elements, each an attribute plus element text. In chiave, the Nome
 * attribute goes into valore, which is what GestisciForzatura's key lookup reads.
 */
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

[XmlRoot("arg")]
public class LogValArg
{
    [XmlAttribute("DatoErrato")]
    public string DatoErrato { get; set; }

    [XmlText]
    public string Value { get; set; }
}

[XmlRoot("chiave")]
public class LogValChiave
{
    [XmlAttribute("Nome")]
    public string valore { get; set; }

    [XmlText]
    public string Value { get; set; }
}
