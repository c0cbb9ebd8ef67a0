using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

/// <summary>
/// Criticità che può occorrere nella azione di forzatura/correzione
/// </summary>
[DataContract(Namespace = "")]
public class Forzatura
{
    /// <summary>
    /// Codice Ritorno (RC = Return Code)
    /// </summary>
    [DataMember, XmlAttribute] public EsitiForzatura Esito { get; set; }

    /// <summary>
    /// Nome file elaborato (NomeFile)
    /// </summary>
    [DataMember, XmlAttribute] public string NomeFile { get; set; }
    
    /// <summary>
    /// Versione di Controllo Complessiva presente nella elaborazione
    /// </summary>
    [DataMember] public string VersCtrlPrimaEsecuzione { get; set; }
    
    /// <summary>
    /// Eventuale elenco errori, identificati in "str_EsitoControlliEstesi"
    /// </summary>
    /// <remarks>"str_EsitoControlliEstesi": "Data invalida per datiAnagrafici: dataFineValiditaCompBF='30/11/1100', Invalid indirizzi for datiPersonali: comune=A012:M, provincia=H501:2,conpetturaToponomastica=00", vuol dire che su più di una sezione è stata rilevata una anomalia</remarks>
    [DataMember] public LogVal EsitoControlliEstesi { get; set; }
}



/// <summary>
/// Raccolta delle forzature delle elaborazioni
/// </summary>
[CollectionDataContract]
public class ForzaturaElaborazioni : List<Forzatura>
{
    /// <summary>
    /// Riferimento all'interfaccia
    /// </summary>
    [XmlIgnore] public UniEMensIndivAutoInterface Interface { get; set; } = null!;
    
    /// <summary>
    /// Returns true when any stored override matches the outcome's extended-check errors, as judged
    /// by FileKeys.CompareXPaths; an empty collection always returns false.
    /// </summary>
    public bool GestisciForzatura(EsitoElaborazione ee)
    {
        return this.Any(z => FileKeys.CompareXPaths(z.EsitoControlliEstesi, ee.EsitoControlliEstesi));
    }
}
