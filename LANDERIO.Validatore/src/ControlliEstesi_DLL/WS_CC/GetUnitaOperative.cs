namespace ControlliEstesi_DLL.WS_CC
{
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.ServiceModel;
  using System.Xml.Serialization;


  [MessageContractAttribute(WrapperName="GetUnitaOperative", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetUnitaOperativeRequest
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public string Matricola;
    
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
    public int AnnoMeseGiorno;
    
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=2)]
    public Source source;
  }

  [MessageContractAttribute(WrapperName="GetUnitaOperativeResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetUnitaOperativeResponse1
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public GetUnitaOperativeResponse GetUnitaOperativeResult;
  }
}
