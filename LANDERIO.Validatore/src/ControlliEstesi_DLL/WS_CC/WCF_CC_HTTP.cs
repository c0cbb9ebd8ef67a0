using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ControlliEstesi_DLL.WS_CC;

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
public class CaratteristicheContributiveFaultException {
    [XmlElement(IsNullable = true, Order = 0)] public int? Code { get; set; }

    [XmlElement(Order = 1)] public Severity Severty { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string Message { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public string StackTrace { get; set; }

    [XmlIgnore] public bool CodeSpecified { get; set; }

    [XmlIgnore] public bool SevertySpecified { get; set; }
}

/// <summary>
///     Contiene l'errore di un azienda
/// </summary>
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class CCRigaErrore {
    [XmlElement(IsNullable = true, Order = 0)] public string Anno { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string CFAzienda_APP { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string CFAzienda_DICH { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public string DataFine { get; set; }

    [XmlElement(IsNullable = true, Order = 4)] public string DataInizio { get; set; }

    [XmlElement(Order = 5)] public int IdRiga { get; set; }

    [XmlElement(IsNullable = true, Order = 6)] public string Mese { get; set; }

    [XmlElement(IsNullable = true, Order = 7)] public string MotivoErrore { get; set; }

    [XmlElement(IsNullable = true, Order = 8)] public string PRGAZIENDA_APP { get; set; }

    [XmlElement(IsNullable = true, Order = 9)] public string PRGAZIENDA_DICH { get; set; }

    [XmlIgnore] public bool IdRigaSpecified { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class o_ente_nocar {
    [XmlElement(IsNullable = true, Order = 0)] public string codFiscEnte { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string codLannovanEnte { get; set; }

    [XmlElement(Order = 2)] public int esito { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public string motivo { get; set; }

    [XmlIgnore] public bool esitoSpecified { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class o_ente_sede {
    [XmlArray(IsNullable = true, Order = 0)] public o_car_cont_pub[] carContPub { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public o_ente_nocar enteApp { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public o_ente_nocar sedeSrv { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class o_car_cont_pub {
    [XmlElement(IsNullable = true, Order = 0)] public o_cod_ente codiceEnte { get; set; }

    [XmlElement(Order = 1)] public DateTime dataSistema { get; set; }

    [XmlIgnore] public bool dataSistemaSpecified { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class o_cod_ente {
    [XmlElement(IsNullable = true, Order = 0)] public string ancngCodClass { get; set; }

    [XmlArray(IsNullable = true, Order = 1)] public o_controllo[] controlli { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string descClassificazione { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public string descNaturaGiuridica { get; set; }

    [XmlElement(Order = 4)] public int idNaturaGiuridica { get; set; }

    [XmlElement(IsNullable = true, Order = 5)] public string tipoEnte { get; set; }

    [XmlIgnore] public bool idNaturaGiuridicaSpecified { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class o_controllo {
    [XmlArray(IsNullable = true, Order = 0)] public o_attr[] attrs { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string descTipoControllo { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string tipoControllo { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class o_attr {
    [XmlElement(IsNullable = true, Order = 0)] public string attributo { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string codice { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public DateTime? dataFine { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public DateTime? dataInizio { get; set; }

    [XmlIgnore] public bool dataFineSpecified { get; set; }

    [XmlIgnore] public bool dataInizioSpecified { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class o_azienda {
    [XmlElement(IsNullable = true, Order = 0)] public string annoMeseDenuncia { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public o_car_cont_pub carContPub { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string codFiscEnteDich { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public string codLannovanEnteDich { get; set; }

    [XmlArray(IsNullable = true, Order = 4)] public o_ente_sede[] enteAppSedeSrv { get; set; }
}

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class EnteAppSedeSerInput {
    [XmlElement(IsNullable = true, Order = 0)] public string CodFiscEnte { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string CodLannovanEnte { get; set; }
}

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class EnteSedeInput {
    [XmlElement(IsNullable = true, Order = 0)] public EnteAppSedeSerInput EnteAppartenenza { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public EnteAppSedeSerInput SedeServizio { get; set; }
}

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class AziendaInput {
    [XmlElement(IsNullable = true, Order = 0)] public string AnnoMeseDenuncia { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string CodFiscEnteDich { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string CodLannovanEnteDich { get; set; }

    [XmlArray(IsNullable = true, Order = 3)] public EnteSedeInput[] EntiSedi { get; set; }
}

/// <summary>
///     CC PUBBLICO REQUEST serializzato
/// </summary>
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class CCPubblicoRequest {
    [XmlArray(IsNullable = true, Order = 0)] public AziendaInput[] DataList { get; set; }
}

/// <summary>
///     CC PUBBLICO RESPONSE serializzato
/// </summary>
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle")]
public class CCPubblicoResponse {
    [XmlArray(IsNullable = true, Order = 0)] public o_azienda[] DataList { get; set; }

    [XmlArray(IsNullable = true, Order = 1)] public CCRigaErrore[] Errori { get; set; }

    /// <summary>
    ///     Valorizzato per la modalità di accesso ASINCRONA; rappresenta l'esito della chiamata.
    ///     Valori consentiti: OK - KO - NA - IP
    ///     OK: Elaborazione Terminata Positivamente
    ///     KO: Elaborazione Terminata con Errori
    ///     NA: Comunicazione non Accettata - I dati contenuti nella richiesta non sono validi
    ///     IP: Elaborazione in corso - Richiamare la chiamata col valore di ritorno IDESITO
    /// </summary>
    [XmlElement(IsNullable = true, Order = 2)] public string Esito { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
public class GetCaratteristicheContributiveRequest {
    [XmlArray(IsNullable = true, Order = 0)] public CaratteristicheContributiveData[]? caratteristicheContributiveDataList { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
public class CaratteristicheContributiveData {
    /// <summary>
    ///     <para>
    ///         Giorno di validità della caratteristica:
    ///         deve essere valorizzato a zero per auestiLavCooperative o se gli eventuali
    ///         parametri AnnoMese e Giorno hanno un valore zero.
    ///     </para>
    ///     <para>
    ///         E' obbligatorio se è valorizzato il campo anno mese giorno CCIn
    ///         Anomalia: CODCCIN01
    ///     </para>
    /// </summary>
    [XmlElement(Order = 0)] public int AnnoMeseGiorno { get; set; }

    /// <summary>
    ///     <para>
    ///         Matricola utilizzata dalla azienda per identificare il datore di lavoro.
    ///         Tipo: String –Lunghezza: 15
    ///     </para>
    ///     <para>E' un elemento obbligatorio – Anomalia: CODCCIN10</para>
    /// </summary>
    [XmlElement(IsNullable = true, Order = 1)]
    public string Matricola { get; set; }

    /// <summary>
    ///     <para>
    ///         Parametro per il quale non se avvalora il valore viene utilizzato DB
    ///         il default e' il valore DB
    ///         Parametro da passare solo ed esclusivamente per le chiamate da W2K
    ///         DB Si passa quando la chiamata arriva da ws diverso da W2K
    ///         W2K quando arriva da ws W2K
    ///     </para>
    ///     <para>Anomalia: CODCCIN12</para>
    /// </summary>
    [XmlElement(Order = 2)] public Source Source { get; set; }

    [XmlIgnore] public bool AnnoMeseGiornoSpecified { get; set; }

    [XmlIgnore] public bool SourceSpecified { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
public class GetCaratteristicheContributiveResponse {
    [XmlArray(IsNullable = true, Order = 0)] public CarContrUniEmens[]? carContrUniEmensList { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
public class CarContrUniEmens {
    [XmlElement(IsNullable = true, Order = 0)] public string AnnoMese { get; set; }

    [XmlElement(Order = 1)] public int AnnoMeseGiorno { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string CSC { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public string CodiceFiscaleAzienda { get; set; }

    [XmlElement(IsNullable = true, Order = 4)] public string DataCessazione { get; set; }

    [XmlElement(Order = 5)] public DateTime DataRichiesta { get; set; }

    [XmlElement(Order = 6)] public DateTime Decorrenza { get; set; }

    [XmlElement(IsNullable = true, Order = 7)] public string ISTAT { get; set; }

    [XmlElement(IsNullable = true, Order = 8)] public string Matricola { get; set; }

    [XmlElement(IsNullable = true, Order = 9)] public string RaccUL { get; set; }

    [XmlElement(IsNullable = true, Order = 10)]
    public string SedeCompetente { get; set; }

    [XmlElement(IsNullable = true, Order = 11)]
    public string SedeZonale { get; set; }

    [XmlElement(IsNullable = true, Order = 12)]
    public string StringaCA { get; set; }

    [XmlElement(IsNullable = true, Order = 13)]
    public string TipoAccentramento { get; set; }

    [XmlElement(Order = 14)] public short TipoCessazione { get; set; }

    [XmlIgnore] public bool AnnoMeseGiornoSpecified { get; set; }

    [XmlIgnore] public bool DataRichiestaSpecified { get; set; }

    [XmlIgnore] public bool DecorrenzaSpecified { get; set; }

    [XmlIgnore] public bool TipoCessazioneSpecified { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
public class GetUnitaOperativeResponse {
    [XmlArray(IsNullable = true, Order = 0)] public UnitaOperativa[]? UnitaOperativa { get; set; }
}

[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[DebuggerStepThrough]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
public class UnitaOperativa {
    [XmlElement(IsNullable = true, Order = 0)] public string Denominazione { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string Indirizzo { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string Localita { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public string? Matricola { get; set; }

    [XmlElement(IsNullable = true, Order = 4)] public string Progressivo { get; set; }

    [XmlElement(IsNullable = true, Order = 5)] public string Provincia { get; set; }
}

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortService")]
public class Azienda {
    [XmlElement(IsNullable = true, Order = 0)] public string annoMeseDenunciaField { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string cFAziendaField { get; set; }

    [XmlArray(IsNullable = true, Order = 2)] public EnteAppartenenza[] enteAppartenenzaField { get; set; }

    [XmlElement(Order = 3)] public EsitoVerificaTrasmissibilita esitoVerificaTrasmissibilitaField { get; set; }

    [XmlElement(IsNullable = true, Order = 4)] public string motivoNonTrasmissibilitaField { get; set; }

    [XmlElement(IsNullable = true, Order = 5)] public string pRGAZIENDAField { get; set; }
}

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortService")]
public class EnteAppartenenza {
    [XmlElement(IsNullable = true, Order = 0)] public string cFAziendaField { get; set; }

    [XmlElement(IsNullable = true, Order = 1)] public string motivoNonTrasmissibilitaField { get; set; }

    [XmlElement(IsNullable = true, Order = 2)] public string pRGAZIENDAField { get; set; }

    [XmlArray(IsNullable = true, Order = 3)] public Periodo[] periodoField { get; set; }
}

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[XmlType(Namespace = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortService")]
public class Periodo {
    [XmlElement(Order = 0)] public EsitoVerificaTrasmissibilita esitoVerificaTrasmissibilitaField { get; set; }

    [XmlElement(Order = 1)] public DateTime giornoFineField { get; set; }

    [XmlElement(Order = 2)] public DateTime giornoInizioField { get; set; }

    [XmlElement(IsNullable = true, Order = 3)] public string motivoNonTrasmissibilitaField { get; set; }
}
