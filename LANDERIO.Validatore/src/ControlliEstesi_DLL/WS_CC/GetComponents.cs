namespace ControlliEstesi_DLL.WS_CC
{
  using System.CodeDom.Compiler;
  using System.Diagnostics;
  using System.Xml.Serialization;
  using System.ServiceModel;


  [MessageContractAttribute(WrapperName="GetComponents", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetComponentsRequest
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public ComponentRequest request;
  }

  [MessageContractAttribute(WrapperName="GetComponentsResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetComponentsResponse
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public ComponentResponse GetComponentsResult;
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
    public ComponentRequest request;
  }
}
