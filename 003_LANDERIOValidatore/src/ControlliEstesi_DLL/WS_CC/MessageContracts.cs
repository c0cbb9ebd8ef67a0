namespace ControlliEstesi_DLL.WS_CC {
    using System.ServiceModel;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaAnagraficaExLANNOVAN2", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class VerificaAnagraficaExLANNOVAN2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ricostruzioneCarriera;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPo" +
            "rtService2")]
        public Azienda1[] aziende;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string descrizioneErroreValidazione;
        
        public VerificaAnagraficaExLANNOVAN2Request() {
        }
        
        public VerificaAnagraficaExLANNOVAN2Request(string ricostruzioneCarriera, Azienda1[] aziende, string descrizioneErroreValidazione) {
            this.ricostruzioneCarriera = ricostruzioneCarriera;
            this.aziende = aziende;
            this.descrizioneErroreValidazione = descrizioneErroreValidazione;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaAnagraficaExLANNOVAN2Response", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class VerificaAnagraficaExLANNOVAN2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public VerificaAnagraficaExLANNOVANResult VerificaAnagraficaExLANNOVAN2Result;
        
        public VerificaAnagraficaExLANNOVAN2Response() {
        }
        
        public VerificaAnagraficaExLANNOVAN2Response(VerificaAnagraficaExLANNOVANResult VerificaAnagraficaExLANNOVAN2Result) {
            this.VerificaAnagraficaExLANNOVAN2Result = VerificaAnagraficaExLANNOVAN2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CarContrPosDMAG", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class CarContrPosDMAGRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet ds;
        
        public CarContrPosDMAGRequest() {
        }
        
        public CarContrPosDMAGRequest(System.Data.DataSet ds) {
            this.ds = ds;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CarContrPosDMAGResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class CarContrPosDMAGResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet CarContrPosDMAGResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        public System.DateTime TimeStampRichiesta;
        
        public CarContrPosDMAGResponse() {
        }
        
        public CarContrPosDMAGResponse(System.Data.DataSet CarContrPosDMAGResult, System.DateTime TimeStampRichiesta) {
            this.CarContrPosDMAGResult = CarContrPosDMAGResult;
            this.TimeStampRichiesta = TimeStampRichiesta;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCaratteristicheContributive2", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class GetCaratteristicheContributive2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GetCaratteristicheContributiveRequest2 request;
        
        public GetCaratteristicheContributive2Request() {
        }
        
        public GetCaratteristicheContributive2Request(GetCaratteristicheContributiveRequest2 request) {
            this.request = request;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCaratteristicheContributive2Response", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class GetCaratteristicheContributive2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GetCaratteristicheContributiveResponse2 GetCaratteristicheContributive2Result;
        
        public GetCaratteristicheContributive2Response() {
        }
        
        public GetCaratteristicheContributive2Response(GetCaratteristicheContributiveResponse2 GetCaratteristicheContributive2Result) {
            this.GetCaratteristicheContributive2Result = GetCaratteristicheContributive2Result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IntegritaControlli", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class IntegritaControlliRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public IntegritaControlliRequest request;
        
        public IntegritaControlliRequest1() {
        }
        
        public IntegritaControlliRequest1(IntegritaControlliRequest request) {
            this.request = request;
        }
    }
}
