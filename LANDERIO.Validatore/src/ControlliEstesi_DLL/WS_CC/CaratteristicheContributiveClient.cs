namespace ControlliEstesi_DLL.WS_CC {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", ConfigurationName="ControlliEstesi_DLL.WS_CC.ICaratteristicheContributive")]
    public interface ICaratteristicheContributive {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributivePosPA", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributivePosPAResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributivePosPACaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCaratteristicheContributivePosPAResponse GetCaratteristicheContributivePosPA(GetCaratteristicheContributivePosPARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributivePosPA", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributivePosPAResponse")]
        System.Threading.Tasks.Task<GetCaratteristicheContributivePosPAResponse> GetCaratteristicheContributivePosPAAsync(GetCaratteristicheContributivePosPARequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveList", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveListCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCaratteristicheContributiveListResponse GetCaratteristicheContributiveList(GetCaratteristicheContributiveListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveList", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveListResponse")]
        System.Threading.Tasks.Task<GetCaratteristicheContributiveListResponse> GetCaratteristicheContributiveListAsync(GetCaratteristicheContributiveListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveSingle", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveSingleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveSingleCaratteristicheContributiveFaultExceptionFaul" +
            "t", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCaratteristicheContributiveSingleResponse GetCaratteristicheContributiveSingle(GetCaratteristicheContributiveSingleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveSingle", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributiveSingleResponse")]
        System.Threading.Tasks.Task<GetCaratteristicheContributiveSingleResponse> GetCaratteristicheContributiveSingleAsync(GetCaratteristicheContributiveSingleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUni" +
            "taOperative", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUni" +
            "taOperativeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUni" +
            "taOperativeCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetUnitaOperativeResponse1 GetUnitaOperative(GetUnitaOperativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUni" +
            "taOperative", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUni" +
            "taOperativeResponse")]
        System.Threading.Tasks.Task<GetUnitaOperativeResponse1> GetUnitaOperativeAsync(GetUnitaOperativeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosSportSpett", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosSportSpettResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosSportSpettCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CarContrPosSportSpettResponse CarContrPosSportSpett(CarContrPosSportSpettRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosSportSpett", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosSportSpettResponse")]
        System.Threading.Tasks.Task<CarContrPosSportSpettResponse> CarContrPosSportSpettAsync(CarContrPosSportSpettRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVAN", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVANResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVANCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VerificaAnagraficaExLANNOVANResponse VerificaAnagraficaExLANNOVAN(VerificaAnagraficaExLANNOVANRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVAN", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVANResponse")]
        System.Threading.Tasks.Task<VerificaAnagraficaExLANNOVANResponse> VerificaAnagraficaExLANNOVANAsync(VerificaAnagraficaExLANNOVANRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVAN2", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVAN2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVAN2CaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VerificaAnagraficaExLANNOVAN2Response VerificaAnagraficaExLANNOVAN2(VerificaAnagraficaExLANNOVAN2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVAN2", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verif" +
            "icaAnagraficaExLANNOVAN2Response")]
        System.Threading.Tasks.Task<VerificaAnagraficaExLANNOVAN2Response> VerificaAnagraficaExLANNOVAN2Async(VerificaAnagraficaExLANNOVAN2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosDMAG", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosDMAGResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosDMAGCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CarContrPosDMAGResponse CarContrPosDMAG(CarContrPosDMAGRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosDMAG", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCon" +
            "trPosDMAGResponse")]
        System.Threading.Tasks.Task<CarContrPosDMAGResponse> CarContrPosDMAGAsync(CarContrPosDMAGRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributive2", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributive2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributive2CaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCaratteristicheContributive2Response GetCaratteristicheContributive2(GetCaratteristicheContributive2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributive2", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCar" +
            "atteristicheContributive2Response")]
        System.Threading.Tasks.Task<GetCaratteristicheContributive2Response> GetCaratteristicheContributive2Async(GetCaratteristicheContributive2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Integ" +
            "ritaControlli", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Integ" +
            "ritaControlliResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Integ" +
            "ritaControlliCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IntegritaControlliResponse1 IntegritaControlli(IntegritaControlliRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Integ" +
            "ritaControlli", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Integ" +
            "ritaControlliResponse")]
        System.Threading.Tasks.Task<IntegritaControlliResponse1> IntegritaControlliAsync(IntegritaControlliRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCom" +
            "ponents", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCom" +
            "ponentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCom" +
            "ponentsCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetComponentsResponse GetComponents(GetComponentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCom" +
            "ponents", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCom" +
            "ponentsResponse")]
        System.Threading.Tasks.Task<GetComponentsResponse> GetComponentsAsync(GetComponentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCon" +
            "trolli", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCon" +
            "trolliResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCon" +
            "trolliCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetControlliResponse GetControlli(GetControlliRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCon" +
            "trolli", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCon" +
            "trolliResponse")]
        System.Threading.Tasks.Task<GetControlliResponse> GetControlliAsync(GetControlliRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNew" +
            "sAvvisi", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNew" +
            "sAvvisiResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ControlliEstesi_DLL.WS_CC.CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNew" +
            "sAvvisiCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNewsAvvisiResponse GetNewsAvvisi(GetNewsAvvisiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNew" +
            "sAvvisi", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNew" +
            "sAvvisiResponse")]
        System.Threading.Tasks.Task<GetNewsAvvisiResponse> GetNewsAvvisiAsync(GetNewsAvvisiRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IntegritaControlli", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class IntegritaControlliRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.IntegritaControlliRequest request;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IntegritaControlliResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class IntegritaControlliResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.IntegritaControlliResponse IntegritaControlliResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public enum ReturnType {
        
        OK,
        
        BusinessError,
        
        ValidationError,
        
        SecurityError,
        
        EnvironmentalError,
        
        UnhandledException,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public enum Severity {
        
        Low,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public enum Source {
        
        SQL,
        
        DB2,
    }
    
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
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortService2" +
            "")]
        public ControlliEstesi_DLL.WS_CC.Azienda1[] aziende;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string descrizioneErroreValidazione;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaAnagraficaExLANNOVAN2Response", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class VerificaAnagraficaExLANNOVAN2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.VerificaAnagraficaExLANNOVANResult VerificaAnagraficaExLANNOVAN2Result;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaAnagraficaExLANNOVAN", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class VerificaAnagraficaExLANNOVANRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortService" +
            "")]
        public ControlliEstesi_DLL.WS_CC.Azienda[] aziende;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string descrizioneErroreValidazione;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaAnagraficaExLANNOVANResponse", WrapperNamespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", IsWrapped=true)]
    public partial class VerificaAnagraficaExLANNOVANResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ControlliEstesi_DLL.WS_CC.VerificaAnagraficaExLANNOVANResult VerificaAnagraficaExLANNOVANResult;
    }
}
