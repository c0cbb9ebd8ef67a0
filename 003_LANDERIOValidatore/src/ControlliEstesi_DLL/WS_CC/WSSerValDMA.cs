namespace ControlliEstesi_DLL.WS_CC {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortServi" +
        "ce")]
    public class Azienda {
        
        private string annoMeseDenunciaFieldField;
        
        private string cFAziendaFieldField;
        
        private EnteAppartenenza[] enteAppartenenzaFieldField;
        
        private EsitoVerificaTrasmissibilita esitoVerificaTrasmissibilitaFieldField;
        
        private string motivoNonTrasmissibilitaFieldField;
        
        private string pRGAZIENDAFieldField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string annoMeseDenunciaField {
            get {
                return this.annoMeseDenunciaFieldField;
            }
            set {
                this.annoMeseDenunciaFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string cFAziendaField {
            get {
                return this.cFAziendaFieldField;
            }
            set {
                this.cFAziendaFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        public EnteAppartenenza[] enteAppartenenzaField {
            get {
                return this.enteAppartenenzaFieldField;
            }
            set {
                this.enteAppartenenzaFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public EsitoVerificaTrasmissibilita esitoVerificaTrasmissibilitaField {
            get {
                return this.esitoVerificaTrasmissibilitaFieldField;
            }
            set {
                this.esitoVerificaTrasmissibilitaFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string motivoNonTrasmissibilitaField {
            get {
                return this.motivoNonTrasmissibilitaFieldField;
            }
            set {
                this.motivoNonTrasmissibilitaFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string pRGAZIENDAField {
            get {
                return this.pRGAZIENDAFieldField;
            }
            set {
                this.pRGAZIENDAFieldField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortServi" +
        "ce")]
    public class EnteAppartenenza {
        
        private string cFAziendaFieldField;
        
        private string motivoNonTrasmissibilitaFieldField;
        
        private string pRGAZIENDAFieldField;
        
        private Periodo[] periodoFieldField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string cFAziendaField {
            get {
                return this.cFAziendaFieldField;
            }
            set {
                this.cFAziendaFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string motivoNonTrasmissibilitaField {
            get {
                return this.motivoNonTrasmissibilitaFieldField;
            }
            set {
                this.motivoNonTrasmissibilitaFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string pRGAZIENDAField {
            get {
                return this.pRGAZIENDAFieldField;
            }
            set {
                this.pRGAZIENDAFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=3)]
        public Periodo[] periodoField {
            get {
                return this.periodoFieldField;
            }
            set {
                this.periodoFieldField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortServi" +
        "ce")]
    public class Periodo {
        
        private EsitoVerificaTrasmissibilita esitoVerificaTrasmissibilitaFieldField;
        
        private System.DateTime giornoFineFieldField;
        
        private System.DateTime giornoInizioFieldField;
        
        private string motivoNonTrasmissibilitaFieldField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EsitoVerificaTrasmissibilita esitoVerificaTrasmissibilitaField {
            get {
                return this.esitoVerificaTrasmissibilitaFieldField;
            }
            set {
                this.esitoVerificaTrasmissibilitaFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime giornoFineField {
            get {
                return this.giornoFineFieldField;
            }
            set {
                this.giornoFineFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime giornoInizioField {
            get {
                return this.giornoInizioFieldField;
            }
            set {
                this.giornoInizioFieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string motivoNonTrasmissibilitaField {
            get {
                return this.motivoNonTrasmissibilitaFieldField;
            }
            set {
                this.motivoNonTrasmissibilitaFieldField = value;
            }
        }
    }
}
