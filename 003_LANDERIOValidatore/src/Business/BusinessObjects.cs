using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANDERIO.Validatore.Business
{
    public enum TipoDenuncia
    {
        PosContributivaIndividuale,
        PosContributivaAziendale,
        PosAgri,
        PosAgriDatiRetribuzione,
        NonForzabile
    }
    public enum FaseLog
    {
        none,
        debug,
        informational,
        warning,
        error
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class RichiestaVerifica {
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public DatiDMA DatiDMA;
    }
    
    [System.SerializableAttribute()]
    public partial class Periodo {
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public string GiornoInizio;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public string GiornoFine;
    }
    
    [System.SerializableAttribute()]
    public partial class EnteNoCar {
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CFAzienda;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PRGAZIENDA;
    }
    
    public enum ModalitaEsecuzione
    {
        Validazione,
        Prova
    }

    public enum DataSetEnum
    {
        PosAgri,
        PosSportSpet
    }
}
