namespace ControlliEstesi_DLL.WS_CC
{
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Xml.Serialization;
  using System.ServiceModel;


  [MessageContractAttribute(WrapperName="GetNewsAvvisi", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetNewsAvvisiRequest
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public NewsAvvisiRequest request;
  }

  [MessageContractAttribute(WrapperName="GetNewsAvvisiResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetNewsAvvisiResponse
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public NewsAvvisiResponse GetNewsAvvisiResult;
  }
}
