using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

/// <summary>
/// Messaggio relativo all'elaborazione di un file
/// </summary>
[DataContract(Namespace = "")]
public class Messaggio
{
    /// <summary>
    /// Gravità del messaggio
    /// </summary>
    [DataMember, XmlAttribute] public GravitaMessaggio Gravita { get; set; } 
    /// <summary>
    /// Nome del file
    /// </summary>
    [DataMember, XmlAttribute] public string NomeFile { get; set; } = null!;
    /// <summary>
    /// Free text of the message, serialized as an element while Gravita and NomeFile are
    /// attributes.
    /// </summary>
    [DataMember] public string Testo { get; set; } = null!;
}
