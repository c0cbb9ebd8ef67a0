namespace ControlliEstesi_DLL.WS_CC {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class CarContrUniEmens {
        
        private string annoMeseField;
        
        private int annoMeseGiornoField;
        
        private bool annoMeseGiornoFieldSpecified;
        
        private string cSCField;
        
        private string codiceFiscaleAziendaField;
        
        private string dataCessazioneField;
        
        private System.DateTime dataRichiestaField;
        
        private bool dataRichiestaFieldSpecified;
        
        private System.DateTime decorrenzaField;
        
        private bool decorrenzaFieldSpecified;
        
        private string iSTATField;
        
        private string matricolaField;
        
        private string raccULField;
        
        private string sedeCompetenteField;
        
        private string sedeZonaleField;
        
        private string stringaCAField;
        
        private string tipoAccentramentoField;
        
        private short tipoCessazioneField;
        
        private bool tipoCessazioneFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AnnoMese {
            get {
                return this.annoMeseField;
            }
            set {
                this.annoMeseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int AnnoMeseGiorno {
            get {
                return this.annoMeseGiornoField;
            }
            set {
                this.annoMeseGiornoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnnoMeseGiornoSpecified {
            get {
                return this.annoMeseGiornoFieldSpecified;
            }
            set {
                this.annoMeseGiornoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string CSC {
            get {
                return this.cSCField;
            }
            set {
                this.cSCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string CodiceFiscaleAzienda {
            get {
                return this.codiceFiscaleAziendaField;
            }
            set {
                this.codiceFiscaleAziendaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string DataCessazione {
            get {
                return this.dataCessazioneField;
            }
            set {
                this.dataCessazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime DataRichiesta {
            get {
                return this.dataRichiestaField;
            }
            set {
                this.dataRichiestaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataRichiestaSpecified {
            get {
                return this.dataRichiestaFieldSpecified;
            }
            set {
                this.dataRichiestaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime Decorrenza {
            get {
                return this.decorrenzaField;
            }
            set {
                this.decorrenzaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DecorrenzaSpecified {
            get {
                return this.decorrenzaFieldSpecified;
            }
            set {
                this.decorrenzaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string ISTAT {
            get {
                return this.iSTATField;
            }
            set {
                this.iSTATField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string Matricola {
            get {
                return this.matricolaField;
            }
            set {
                this.matricolaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string RaccUL {
            get {
                return this.raccULField;
            }
            set {
                this.raccULField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string SedeCompetente {
            get {
                return this.sedeCompetenteField;
            }
            set {
                this.sedeCompetenteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string SedeZonale {
            get {
                return this.sedeZonaleField;
            }
            set {
                this.sedeZonaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string StringaCA {
            get {
                return this.stringaCAField;
            }
            set {
                this.stringaCAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string TipoAccentramento {
            get {
                return this.tipoAccentramentoField;
            }
            set {
                this.tipoAccentramentoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public short TipoCessazione {
            get {
                return this.tipoCessazioneField;
            }
            set {
                this.tipoCessazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoCessazioneSpecified {
            get {
                return this.tipoCessazioneFieldSpecified;
            }
            set {
                this.tipoCessazioneFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class GetUnitaOperativeResponse {
        
        private UnitaOperativa[] unitaOperativaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public UnitaOperativa[] UnitaOperativa {
            get {
                return this.unitaOperativaField;
            }
            set {
                this.unitaOperativaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class UnitaOperativa {
        
        private string denominazioneField;
        
        private string indirizzoField;
        
        private string localitaField;
        
        private string matricolaField;
        
        private string progressivoField;
        
        private string provinciaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Denominazione {
            get {
                return this.denominazioneField;
            }
            set {
                this.denominazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Indirizzo {
            get {
                return this.indirizzoField;
            }
            set {
                this.indirizzoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Localita {
            get {
                return this.localitaField;
            }
            set {
                this.localitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Matricola {
            get {
                return this.matricolaField;
            }
            set {
                this.matricolaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string Progressivo {
            get {
                return this.progressivoField;
            }
            set {
                this.progressivoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string Provincia {
            get {
                return this.provinciaField;
            }
            set {
                this.provinciaField = value;
            }
        }
    }
}
