using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

/// <summary>
/// Esito dell'elaborazione di un file
/// </summary>
[DataContract(Namespace = "")]
public class EsitoElaborazione
{
    /// <summary>
    /// Codice Ritorno (RC = Return Code)
    /// </summary>
    [DataMember, XmlAttribute] public CodiciRitorno RC { get; set; }

    /// <summary>
    /// Nome file elaborato (NomeFile)
    /// </summary>
    [DataMember, XmlAttribute] public string NomeFile { get; set; }
    
    /// <summary>
    /// Versione di Controllo Complessiva associata
    /// </summary>
    [DataMember] public string VersCtrl { get; set; }
    
    /// <summary>
    /// Eventuale numerazione del file per relazione con EsitoInterfaceUniEM
    /// </summary>
    [DataMember] public string FileUniEM { get; set; }
    
    /// <summary>
    /// Percorso assoluto del file elaborato (nella stessa cartella di ingresso viene generato file xml con stesso nome +estensione esito)
    /// </summary>
    [DataMember] public string PercorsoCompletoFileElaborato { get; set; }
    
    /// <summary>
    /// Eventuali errori di validazione riportati
    /// </summary>
    [DataMember] public LogVal ErroriValidazione { get; set; } = null!;
    
    /// <summary>
    /// Eventuali errori della validazione di anagrafica esterna
    /// </summary>
    [DataMember] public VerificaAnagraficaExLANNOVANResult ErroriVerificaAnagraficaExLANNOVAN { get; set; } = null!;
    
    /// <summary>
    /// Eventuale elenco errori, identificati in "str_EsitoControlliEstesi"
    /// </summary>
    /// <remarks>"str_EsitoControlliEstesi": "Data invalida per datiAnagrafici: dataFineValiditaCompBF='30/11/1100', Invalid indirizzi for datiPersonali: comune=A012:M, provincia=H501:2,conpetturaToponomastica=00", vuol dire che su più di una sezione è stata rilevata una anomalia</remarks>
    [DataMember] public LogVal EsitoControlliEstesi { get; set; } = null!;
    
    /// <summary>
    /// "str_ErroriValidazione": Messaggio di Errore Quadrato
    /// </summary>
    public string ErroriValidazioneAsString => ErroriValidazione?.ToString() ?? "";
}

/// <summary>
/// Raccolta degli esiti delle elaborazioni
/// </summary>
[CollectionDataContract]
public class EsitiElaborazione : List<EsitoElaborazione>
{
    /// <summary>
    /// Riferimento all'interfaccia
    /// </summary>
    [XmlIgnore] public UniEMensIndivAutoInterface Interface { get; set; } = null!;
    
    /// <summary>
    /// Restituisce l'esito relativo al file in elaborazione corrente
    /// </summary>
    public EsitoElaborazione Corrente => Interface is { ActionSource : {} }? this.FirstOrDefault(k => k.NomeFile == Interface.ActionSource?.Nome)! : default!;
}
