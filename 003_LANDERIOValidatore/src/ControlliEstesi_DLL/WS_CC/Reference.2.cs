namespace ControlliEstesi_DLL.WS_CC {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IntegritaControlliResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class IntegritaControlliResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.IntegritaControlliResponse IntegritaControlliResult;
        
        public IntegritaControlliResponse1() {
        }
        
        public IntegritaControlliResponse1(ControlliEstesi_DLL.WS_CC.IntegritaControlliResponse IntegritaControlliResult) {
            this.IntegritaControlliResult = IntegritaControlliResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetComponents", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetComponentsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.ComponentRequest request;
        
        public GetComponentsRequest() {
        }
        
        public GetComponentsRequest(ControlliEstesi_DLL.WS_CC.ComponentRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetComponentsResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetComponentsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.ComponentResponse GetComponentsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.ComponentRequest request;
        
        public GetComponentsResponse() {
        }
        
        public GetComponentsResponse(ControlliEstesi_DLL.WS_CC.ComponentResponse GetComponentsResult, ControlliEstesi_DLL.WS_CC.ComponentRequest request) {
            this.GetComponentsResult = GetComponentsResult;
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetControlli", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetControlliRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string collezione;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string existingFileCheckSum;
        
        public GetControlliRequest() {
        }
        
        public GetControlliRequest(string collezione, string existingFileCheckSum) {
            this.collezione = collezione;
            this.existingFileCheckSum = existingFileCheckSum;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetControlliResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetControlliResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.DownloadResponse GetControlliResult;
        
        public GetControlliResponse() {
        }
        
        public GetControlliResponse(ControlliEstesi_DLL.WS_CC.DownloadResponse GetControlliResult) {
            this.GetControlliResult = GetControlliResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNewsAvvisi", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetNewsAvvisiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.NewsAvvisiRequest request;
        
        public GetNewsAvvisiRequest() {
        }
        
        public GetNewsAvvisiRequest(ControlliEstesi_DLL.WS_CC.NewsAvvisiRequest request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNewsAvvisiResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetNewsAvvisiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.NewsAvvisiResponse GetNewsAvvisiResult;
        
        public GetNewsAvvisiResponse() {
        }
        
        public GetNewsAvvisiResponse(ControlliEstesi_DLL.WS_CC.NewsAvvisiResponse GetNewsAvvisiResult) {
            this.GetNewsAvvisiResult = GetNewsAvvisiResult;
        }
    }
}
