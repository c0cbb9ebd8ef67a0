namespace ControlliEstesi_DLL.WS_CC {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Entities")]
    public class VerificaAnagraficaExLANNOVANResult {
        
        private string esitoField;
        
        private EsitoVerificaAnagraficaExLANNOVANRigaErrore[] rigaErroreField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Esito {
            get {
                return this.esitoField;
            }
            set {
                this.esitoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
        public EsitoVerificaAnagraficaExLANNOVANRigaErrore[] RigaErrore {
            get {
                return this.rigaErroreField;
            }
            set {
                this.rigaErroreField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Entities")]
    public class EsitoVerificaAnagraficaExLANNOVANRigaErrore {
        
        private string annoField;
        
        private string cFAzienda_APPField;
        
        private string cFAzienda_DICHField;
        
        private System.DateTime dataFineField;
        
        private bool dataFineFieldSpecified;
        
        private System.DateTime dataInizioField;
        
        private bool dataInizioFieldSpecified;
        
        private string idRigaField;
        
        private string meseField;
        
        private string motivoErroreField;
        
        private string pRGAZIENDA_APPField;
        
        private string pRGAZIENDA_DICHField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Anno {
            get {
                return this.annoField;
            }
            set {
                this.annoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string CFAzienda_APP {
            get {
                return this.cFAzienda_APPField;
            }
            set {
                this.cFAzienda_APPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string CFAzienda_DICH {
            get {
                return this.cFAzienda_DICHField;
            }
            set {
                this.cFAzienda_DICHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime DataFine {
            get {
                return this.dataFineField;
            }
            set {
                this.dataFineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataFineSpecified {
            get {
                return this.dataFineFieldSpecified;
            }
            set {
                this.dataFineFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DataInizio {
            get {
                return this.dataInizioField;
            }
            set {
                this.dataInizioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataInizioSpecified {
            get {
                return this.dataInizioFieldSpecified;
            }
            set {
                this.dataInizioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string IdRiga {
            get {
                return this.idRigaField;
            }
            set {
                this.idRigaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string Mese {
            get {
                return this.meseField;
            }
            set {
                this.meseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string MotivoErrore {
            get {
                return this.motivoErroreField;
            }
            set {
                this.motivoErroreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string PRGAZIENDA_APP {
            get {
                return this.pRGAZIENDA_APPField;
            }
            set {
                this.pRGAZIENDA_APPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string PRGAZIENDA_DICH {
            get {
                return this.pRGAZIENDA_DICHField;
            }
            set {
                this.pRGAZIENDA_DICHField = value;
            }
        }
    }
}
