using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

/// <summary>
/// Informazioni su un file da elaborare
/// </summary>
[DataContract(Namespace = "")]
public class FileDaElaborare
{
    /// <summary>
    /// Modalità di esecuzione: DefaultMode o BatchEm
    /// </summary>
    [DataMember, XmlAttribute] public ModalitaEsecuzione Modalita { get; set; }

    /// <summary>
    /// percorso del file (path)
    /// </summary>
    [DataMember] public string Percorso { get; set; } = null!;
    
    /// <summary>
    /// Eventuali errori da non considerare in fase di forzatura
    /// </summary>
    /// <remarks>"str_EsitoControlliEstesi": "Data invalida per datiAnagrafici: dataFineValiditaCompBF='30/11/1100', Invalid indirizzi for datiPersonali: comune=A012:M, provincia=H501:2,conpetturaToponomastica=00", vuol dire che su più di una sezione è stata rilevata una anomalia</remarks>
    [DataMember] public string Eccezioni { get; set; } = null!;
}
