namespace ControlliEstesi_DLL.WS_CC {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Azienda", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortSe" +
        "rvice2")]
    public class Azienda1 {
        
        private string annoMeseDenunciaFieldField;
        
        private string cFAziendaFieldField;
        
        private EnteAppartenenza1[] enteAppartenenzaFieldField;
        
        private EsitoVerificaTrasmissibilita1 esitoVerificaTrasmissibilitaFieldField;
        
        private bool esitoVerificaTrasmissibilitaFieldSpecified1Field;
        
        private string motivoNonTrasmissibilitaFieldField;
        
        private string pRGAZIENDAFieldField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string annoMeseDenunciaField {
            get {
                return this.annoMeseDenunciaFieldField;
            }
            set {
                this.annoMeseDenunciaFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string cFAziendaField {
            get {
                return this.cFAziendaFieldField;
            }
            set {
                this.cFAziendaFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        public EnteAppartenenza1[] enteAppartenenzaField {
            get {
                return this.enteAppartenenzaFieldField;
            }
            set {
                this.enteAppartenenzaFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public EsitoVerificaTrasmissibilita1 esitoVerificaTrasmissibilitaField {
            get {
                return this.esitoVerificaTrasmissibilitaFieldField;
            }
            set {
                this.esitoVerificaTrasmissibilitaFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("esitoVerificaTrasmissibilitaFieldSpecified", Order=4)]
        public bool esitoVerificaTrasmissibilitaFieldSpecified1 {
            get {
                return this.esitoVerificaTrasmissibilitaFieldSpecified1Field;
            }
            set {
                this.esitoVerificaTrasmissibilitaFieldSpecified1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string motivoNonTrasmissibilitaField {
            get {
                return this.motivoNonTrasmissibilitaFieldField;
            }
            set {
                this.motivoNonTrasmissibilitaFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string pRGAZIENDAField {
            get {
                return this.pRGAZIENDAFieldField;
            }
            set {
                this.pRGAZIENDAFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="EnteAppartenenza", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortSe" +
        "rvice2")]
    public class EnteAppartenenza1 {
        
        private string cFAziendaFieldField;
        
        private string motivoNonTrasmissibilitaFieldField;
        
        private string pRGAZIENDAFieldField;
        
        private Periodo1[] periodoFieldField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string cFAziendaField {
            get {
                return this.cFAziendaFieldField;
            }
            set {
                this.cFAziendaFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string motivoNonTrasmissibilitaField {
            get {
                return this.motivoNonTrasmissibilitaFieldField;
            }
            set {
                this.motivoNonTrasmissibilitaFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string pRGAZIENDAField {
            get {
                return this.pRGAZIENDAFieldField;
            }
            set {
                this.pRGAZIENDAFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=3)]
        public Periodo1[] periodoField {
            get {
                return this.periodoFieldField;
            }
            set {
                this.periodoFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Periodo", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortSe" +
        "rvice2")]
    public class Periodo1 {
        
        private EsitoVerificaTrasmissibilita1 esitoVerificaTrasmissibilitaFieldField;
        
        private bool esitoVerificaTrasmissibilitaFieldSpecified1Field;
        
        private System.DateTime giornoFineFieldField;
        
        private System.DateTime giornoInizioFieldField;
        
        private string motivoNonTrasmissibilitaFieldField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EsitoVerificaTrasmissibilita1 esitoVerificaTrasmissibilitaField {
            get {
                return this.esitoVerificaTrasmissibilitaFieldField;
            }
            set {
                this.esitoVerificaTrasmissibilitaFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("esitoVerificaTrasmissibilitaFieldSpecified", Order=1)]
        public bool esitoVerificaTrasmissibilitaFieldSpecified1 {
            get {
                return this.esitoVerificaTrasmissibilitaFieldSpecified1Field;
            }
            set {
                this.esitoVerificaTrasmissibilitaFieldSpecified1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime giornoFineField {
            get {
                return this.giornoFineFieldField;
            }
            set {
                this.giornoFineFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime giornoInizioField {
            get {
                return this.giornoInizioFieldField;
            }
            set {
                this.giornoInizioFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string motivoNonTrasmissibilitaField {
            get {
                return this.motivoNonTrasmissibilitaFieldField;
            }
            set {
                this.motivoNonTrasmissibilitaFieldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class GetCaratteristicheContributiveRequest2 {
        
        private CaratteristicheContributiveData2[] dataListField;
        
        private bool richiestaDettaglioSospensioniField;
        
        private bool richiestaDettaglioSospensioniFieldSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public CaratteristicheContributiveData2[] DataList {
            get {
                return this.dataListField;
            }
            set {
                this.dataListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool RichiestaDettaglioSospensioni {
            get {
                return this.richiestaDettaglioSospensioniField;
            }
            set {
                this.richiestaDettaglioSospensioniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RichiestaDettaglioSospensioniSpecified {
            get {
                return this.richiestaDettaglioSospensioniFieldSpecified;
            }
            set {
                this.richiestaDettaglioSospensioniFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class CaratteristicheContributiveData2 {
        
        private string matricolaField;
        
        private int periodoCompetenzaFineField;
        
        private bool periodoCompetenzaFineFieldSpecified;
        
        private int periodoCompetenzaInizioField;
        
        private bool periodoCompetenzaInizioFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Matricola {
            get {
                return this.matricolaField;
            }
            set {
                this.matricolaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int PeriodoCompetenzaFine {
            get {
                return this.periodoCompetenzaFineField;
            }
            set {
                this.periodoCompetenzaFineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PeriodoCompetenzaFineSpecified {
            get {
                return this.periodoCompetenzaFineFieldSpecified;
            }
            set {
                this.periodoCompetenzaFineFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int PeriodoCompetenzaInizio {
            get {
                return this.periodoCompetenzaInizioField;
            }
            set {
                this.periodoCompetenzaInizioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PeriodoCompetenzaInizioSpecified {
            get {
                return this.periodoCompetenzaInizioFieldSpecified;
            }
            set {
                this.periodoCompetenzaInizioFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class GetCaratteristicheContributiveResponse2 {
        
        private CarContrUniEmens2[] dataListField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public CarContrUniEmens2[] DataList {
            get {
                return this.dataListField;
            }
            set {
                this.dataListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class CarContrUniEmens2 {
        
        private string cSCField;
        
        private string codiceFiscaleAziendaField;
        
        private int codiceStatoField;
        
        private bool codiceStatoFieldSpecified;
        
        private string dataInizioAttivitaField;
        
        private string dataPrelievoCarContrPCField;
        
        private string dataRichiestaField;
        
        private string dataVariazioneStatoField;
        
        private PeriodoSospensione[] dettaglioSospensioniField;
        
        private int esitoField;
        
        private bool esitoFieldSpecified;
        
        private string matricolaField;
        
        private string messaggioField;
        
        private int periodoCompetenzaFineField;
        
        private bool periodoCompetenzaFineFieldSpecified;
        
        private int periodoCompetenzaInizioField;
        
        private bool periodoCompetenzaInizioFieldSpecified;
        
        private bool presenzaSospensioniField;
        
        private bool presenzaSospensioniFieldSpecified;
        
        private string sedeCompetenteField;
        
        private string stringaCAField;
        
        private string unitaOperativeField;
        
        private string unitaProduttiveField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string CSC {
            get {
                return this.cSCField;
            }
            set {
                this.cSCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string CodiceFiscaleAzienda {
            get {
                return this.codiceFiscaleAziendaField;
            }
            set {
                this.codiceFiscaleAziendaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int CodiceStato {
            get {
                return this.codiceStatoField;
            }
            set {
                this.codiceStatoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodiceStatoSpecified {
            get {
                return this.codiceStatoFieldSpecified;
            }
            set {
                this.codiceStatoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string DataInizioAttivita {
            get {
                return this.dataInizioAttivitaField;
            }
            set {
                this.dataInizioAttivitaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string DataPrelievoCarContrPC {
            get {
                return this.dataPrelievoCarContrPCField;
            }
            set {
                this.dataPrelievoCarContrPCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string DataRichiesta {
            get {
                return this.dataRichiestaField;
            }
            set {
                this.dataRichiestaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string DataVariazioneStato {
            get {
                return this.dataVariazioneStatoField;
            }
            set {
                this.dataVariazioneStatoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=7)]
        public PeriodoSospensione[] DettaglioSospensioni {
            get {
                return this.dettaglioSospensioniField;
            }
            set {
                this.dettaglioSospensioniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int Esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EsitoSpecified {
            get {
                return this.esitoFieldSpecified;
            }
            set {
                this.esitoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string Matricola {
            get {
                return this.matricolaField;
            }
            set {
                this.matricolaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string Messaggio {
            get {
                return this.messaggioField;
            }
            set {
                this.messaggioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int PeriodoCompetenzaFine {
            get {
                return this.periodoCompetenzaFineField;
            }
            set {
                this.periodoCompetenzaFineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PeriodoCompetenzaFineSpecified {
            get {
                return this.periodoCompetenzaFineFieldSpecified;
            }
            set {
                this.periodoCompetenzaFineFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int PeriodoCompetenzaInizio {
            get {
                return this.periodoCompetenzaInizioField;
            }
            set {
                this.periodoCompetenzaInizioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PeriodoCompetenzaInizioSpecified {
            get {
                return this.periodoCompetenzaInizioFieldSpecified;
            }
            set {
                this.periodoCompetenzaInizioFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool PresenzaSospensioni {
            get {
                return this.presenzaSospensioniField;
            }
            set {
                this.presenzaSospensioniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PresenzaSospensioniSpecified {
            get {
                return this.presenzaSospensioniFieldSpecified;
            }
            set {
                this.presenzaSospensioniFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string SedeCompetente {
            get {
                return this.sedeCompetenteField;
            }
            set {
                this.sedeCompetenteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string StringaCA {
            get {
                return this.stringaCAField;
            }
            set {
                this.stringaCAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string UnitaOperative {
            get {
                return this.unitaOperativeField;
            }
            set {
                this.unitaOperativeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string UnitaProduttive {
            get {
                return this.unitaProduttiveField;
            }
            set {
                this.unitaProduttiveField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class PeriodoSospensione {
        
        private int codiceStatoFinaleField;
        
        private bool codiceStatoFinaleFieldSpecified;
        
        private int codiceStatoInizialeField;
        
        private bool codiceStatoInizialeFieldSpecified;
        
        private System.DateTime dataFineInterruzioneField;
        
        private bool dataFineInterruzioneFieldSpecified;
        
        private System.DateTime dataInizioInterruzioneField;
        
        private bool dataInizioInterruzioneFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int CodiceStatoFinale {
            get {
                return this.codiceStatoFinaleField;
            }
            set {
                this.codiceStatoFinaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodiceStatoFinaleSpecified {
            get {
                return this.codiceStatoFinaleFieldSpecified;
            }
            set {
                this.codiceStatoFinaleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int CodiceStatoIniziale {
            get {
                return this.codiceStatoInizialeField;
            }
            set {
                this.codiceStatoInizialeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodiceStatoInizialeSpecified {
            get {
                return this.codiceStatoInizialeFieldSpecified;
            }
            set {
                this.codiceStatoInizialeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime DataFineInterruzione {
            get {
                return this.dataFineInterruzioneField;
            }
            set {
                this.dataFineInterruzioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataFineInterruzioneSpecified {
            get {
                return this.dataFineInterruzioneFieldSpecified;
            }
            set {
                this.dataFineInterruzioneFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime DataInizioInterruzione {
            get {
                return this.dataInizioInterruzioneField;
            }
            set {
                this.dataInizioInterruzioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataInizioInterruzioneSpecified {
            get {
                return this.dataInizioInterruzioneFieldSpecified;
            }
            set {
                this.dataInizioInterruzioneFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class IntegritaControlliRequest {
        
        private string cFPersonaMittenteField;
        
        private string collezioneField;
        
        private HashInfo[] hashListField;
        
        private string versioneField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string CFPersonaMittente {
            get {
                return this.cFPersonaMittenteField;
            }
            set {
                this.cFPersonaMittenteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Collezione {
            get {
                return this.collezioneField;
            }
            set {
                this.collezioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        public HashInfo[] HashList {
            get {
                return this.hashListField;
            }
            set {
                this.hashListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Versione {
            get {
                return this.versioneField;
            }
            set {
                this.versioneField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class HashInfo {
        
        private string fileHashField;
        
        private string fileNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string FileHash {
            get {
                return this.fileHashField;
            }
            set {
                this.fileHashField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class IntegritaControlliResponse {
        
        private string checkpointFlagsField;
        
        private int errorCodeField;
        
        private bool errorCodeFieldSpecified;
        
        private string errorDescriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string CheckpointFlags {
            get {
                return this.checkpointFlagsField;
            }
            set {
                this.checkpointFlagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified {
            get {
                return this.errorCodeFieldSpecified;
            }
            set {
                this.errorCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string ErrorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
            }
        }
    }
}
