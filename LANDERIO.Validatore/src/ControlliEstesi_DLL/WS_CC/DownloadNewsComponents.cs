namespace ControlliEstesi_DLL.WS_CC {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Answer of GetControlli: the zipped controls when the caller's checksum is not the current one.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class DownloadResponse {
        
        [XmlElementAttribute(IsNullable=true, Order=0)]
        public string ErrorMessage { get; set; }
        
        [XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=1)]
        public byte[] FileData { get; set; }
        
        [XmlElementAttribute(Order=2)]
        public DownloadResult Result { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WSFaqNewsAvvisi.Service.FaqNewsAvvisi.Models")]
    public class NewsAvvisiRequest {
        
        [XmlElementAttribute(Order=0)]
        public int idApplicazione { get; set; }
        
        [XmlElementAttribute(IsNullable=true, Order=1)]
        public string tipo { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WSFaqNewsAvvisi.Service.FaqNewsAvvisi.Models")]
    public class NewsAvvisiResponse {
        
        [XmlArrayAttribute(IsNullable=true, Order=0)]
        public DatiNewsAvviso[] listaNewsAvvisi { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class ComponentRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public class ComponentResponse {
    }
}
