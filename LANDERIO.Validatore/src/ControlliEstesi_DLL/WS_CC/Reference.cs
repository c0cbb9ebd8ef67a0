namespace ControlliEstesi_DLL.WS_CC {
    using System.Data;
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortSe" +
        "rvice")]
    public enum EsitoVerificaTrasmissibilita {
        
        /// <remarks/>
        SI,
        
        /// <remarks/>
        NO,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public enum DownloadResult {
        
        /// <remarks/>
        OK_UpToDate,
        
        /// <remarks/>
        OK_FileDataReturned,
        
        /// <remarks/>
        ERR_Retry,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CarContrPosSportSpett", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class CarContrPosSportSpettRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet ds;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CarContrPosSportSpettResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class CarContrPosSportSpettResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet CarContrPosSportSpettResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CarContrPosDMAG", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class CarContrPosDMAGRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet ds;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CarContrPosDMAGResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class CarContrPosDMAGResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet CarContrPosDMAGResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        public System.DateTime TimeStampRichiesta;
    }
}
