#pragma warning disable 1591

namespace ControlliEstesi_DLL.WS_CC {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCaratteristicheContributiveList", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetCaratteristicheContributiveListRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.GetCaratteristicheContributiveRequest request;
        
        public GetCaratteristicheContributiveListRequest() {
        }
        
        public GetCaratteristicheContributiveListRequest(ControlliEstesi_DLL.WS_CC.GetCaratteristicheContributiveRequest request) {
            this.request = request;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCaratteristicheContributiveListResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetCaratteristicheContributiveListResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.GetCaratteristicheContributiveResponse GetCaratteristicheContributiveListResult;
        
        public GetCaratteristicheContributiveListResponse() {
        }
        
        public GetCaratteristicheContributiveListResponse(ControlliEstesi_DLL.WS_CC.GetCaratteristicheContributiveResponse GetCaratteristicheContributiveListResult) {
            this.GetCaratteristicheContributiveListResult = GetCaratteristicheContributiveListResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCaratteristicheContributiveSingle", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetCaratteristicheContributiveSingleRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Matricola;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        public int AnnoMeseGiorno;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=2)]
        public ControlliEstesi_DLL.WS_CC.Source source;
        
        public GetCaratteristicheContributiveSingleRequest() {
        }
        
        public GetCaratteristicheContributiveSingleRequest(string Matricola, int AnnoMeseGiorno, ControlliEstesi_DLL.WS_CC.Source source) {
            this.Matricola = Matricola;
            this.AnnoMeseGiorno = AnnoMeseGiorno;
            this.source = source;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCaratteristicheContributiveSingleResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetCaratteristicheContributiveSingleResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.GetCaratteristicheContributiveResponse GetCaratteristicheContributiveSingleResult;
        
        public GetCaratteristicheContributiveSingleResponse() {
        }
        
        public GetCaratteristicheContributiveSingleResponse(ControlliEstesi_DLL.WS_CC.GetCaratteristicheContributiveResponse GetCaratteristicheContributiveSingleResult) {
            this.GetCaratteristicheContributiveSingleResult = GetCaratteristicheContributiveSingleResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUnitaOperative", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetUnitaOperativeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Matricola;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        public int AnnoMeseGiorno;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=2)]
        public ControlliEstesi_DLL.WS_CC.Source source;
        
        public GetUnitaOperativeRequest() {
        }
        
        public GetUnitaOperativeRequest(string Matricola, int AnnoMeseGiorno, ControlliEstesi_DLL.WS_CC.Source source) {
            this.Matricola = Matricola;
            this.AnnoMeseGiorno = AnnoMeseGiorno;
            this.source = source;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUnitaOperativeResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class GetUnitaOperativeResponse1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.GetUnitaOperativeResponse GetUnitaOperativeResult;
        
        public GetUnitaOperativeResponse1() {
        }
        
        public GetUnitaOperativeResponse1(ControlliEstesi_DLL.WS_CC.GetUnitaOperativeResponse GetUnitaOperativeResult) {
            this.GetUnitaOperativeResult = GetUnitaOperativeResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CarContrPosSportSpett", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class CarContrPosSportSpettRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet ds;
        
        public CarContrPosSportSpettRequest() {
        }
        
        public CarContrPosSportSpettRequest(System.Data.DataSet ds) {
            this.ds = ds;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CarContrPosSportSpettResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class CarContrPosSportSpettResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet CarContrPosSportSpettResult;
        
        public CarContrPosSportSpettResponse() {
        }
        
        public CarContrPosSportSpettResponse(System.Data.DataSet CarContrPosSportSpettResult) {
            this.CarContrPosSportSpettResult = CarContrPosSportSpettResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaAnagraficaExLANNOVAN", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class VerificaAnagraficaExLANNOVANRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortService" +
            "")]
        public ControlliEstesi_DLL.WS_CC.Azienda[] aziende;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string descrizioneErroreValidazione;
        
        public VerificaAnagraficaExLANNOVANRequest() {
        }
        
        public VerificaAnagraficaExLANNOVANRequest(ControlliEstesi_DLL.WS_CC.Azienda[] aziende, string descrizioneErroreValidazione) {
            this.aziende = aziende;
            this.descrizioneErroreValidazione = descrizioneErroreValidazione;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaAnagraficaExLANNOVANResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public class VerificaAnagraficaExLANNOVANResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.VerificaAnagraficaExLANNOVANResult VerificaAnagraficaExLANNOVANResult;
        
        public VerificaAnagraficaExLANNOVANResponse() {
        }
        
        public VerificaAnagraficaExLANNOVANResponse(ControlliEstesi_DLL.WS_CC.VerificaAnagraficaExLANNOVANResult VerificaAnagraficaExLANNOVANResult) {
            this.VerificaAnagraficaExLANNOVANResult = VerificaAnagraficaExLANNOVANResult;
        }
    }
}

#pragma warning restore 1591
