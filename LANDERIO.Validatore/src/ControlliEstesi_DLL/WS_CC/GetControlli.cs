namespace ControlliEstesi_DLL.WS_CC
{
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Xml.Serialization;
  using System.ServiceModel;


  [MessageContractAttribute(WrapperName="GetControlli", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetControlliRequest
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public string collezione;
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
    public string existingFileCheckSum;
  }

  [MessageContractAttribute(WrapperName="GetControlliResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
  [DebuggerStepThroughAttribute()]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
  public class GetControlliResponse
  {
    
    [XmlElementAttribute(IsNullable=true)]
    [MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
    public DownloadResponse GetControlliResult;
  }
}
