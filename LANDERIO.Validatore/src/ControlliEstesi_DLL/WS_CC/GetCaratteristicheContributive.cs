namespace ControlliEstesi_DLL.WS_CC
{
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Xml.Serialization;
  using System.ServiceModel;


  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  [XmlTypeAttribute(TypeName="EsitoVerificaTrasmissibilita", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortService2")]
  public enum EsitoVerificaTrasmissibilita1 {

    SI,

    NO,
  }

  [MessageContractAttribute(WrapperName="GetCaratteristicheContributive2", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetCaratteristicheContributive2Request
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public GetCaratteristicheContributiveRequest2 request;
  }

  [MessageContractAttribute(WrapperName="GetCaratteristicheContributive2Response", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetCaratteristicheContributive2Response
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public GetCaratteristicheContributiveResponse2 GetCaratteristicheContributive2Result;
  }

  [MessageContractAttribute(WrapperName="GetCaratteristicheContributiveList", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetCaratteristicheContributiveListRequest
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public GetCaratteristicheContributiveRequest request;
  }

  [MessageContractAttribute(WrapperName="GetCaratteristicheContributiveListResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetCaratteristicheContributiveListResponse
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public GetCaratteristicheContributiveResponse GetCaratteristicheContributiveListResult;
  }

  [MessageContractAttribute(WrapperName="GetCaratteristicheContributivePosPA", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetCaratteristicheContributivePosPARequest
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public CCPubblicoRequest input;
  }

  [MessageContractAttribute(WrapperName="GetCaratteristicheContributivePosPAResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetCaratteristicheContributivePosPAResponse
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public CCPubblicoResponse GetCaratteristicheContributivePosPAResult;
  }

  [MessageContractAttribute(WrapperName="GetCaratteristicheContributiveSingle", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetCaratteristicheContributiveSingleRequest
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public string Matricola;
    
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
    public int AnnoMeseGiorno;
    
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=2)]
    public Source source;
  }

  [MessageContractAttribute(WrapperName="GetCaratteristicheContributiveSingleResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetCaratteristicheContributiveSingleResponse
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public GetCaratteristicheContributiveResponse GetCaratteristicheContributiveSingleResult;
  }
}
