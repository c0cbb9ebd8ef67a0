namespace ControlliEstesi_DLL.WS_CC {
    /// <summary>
    /// Esito del download dei controlli
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public enum DownloadResult {
        
        /// <summary>
        /// NON esistono controlli più aggiornati
        /// </summary>
        OK_UpToDate,
        
        /// <summary>
        /// Sono stati restituiti nuovi controlli
        /// </summary>
        OK_FileDataReturned,
        
        /// <summary>
        /// Errore ritentabile
        /// </summary>
        ERR_Retry,
    }
    
    /// <summary>
    /// Esito dell&apos;elaborazione
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public enum ReturnType {
        
        /// <summary>
        /// Nessun errore
        /// </summary>
        OK,
        
        /// <summary>
        /// Errore di business
        /// </summary>
        BusinessError,
        
        /// <summary>
        /// Errore di validazione
        /// </summary>
        ValidationError,
        
        /// <summary>
        /// Errore di autorizzazione
        /// </summary>
        SecurityError,
        
        /// <summary>
        /// Errore di processo applicativo
        /// </summary>
        EnvironmentalError,
        
        /// <summary>
        /// Eccezione non censita o di sistema
        /// </summary>
        UnhandledException,
    }
    
    /// <summary>
    /// Livello di gravità
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public enum Severity {
        
        Low,
    }
    
    /// <summary>
    /// Tipo sorgente
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
    public enum Source {
        
        /// <summary>
        /// SQL Server è la sorgente
        /// </summary>
        SQL,
        
        /// <summary>
        /// DB2 è la sorgente
        /// </summary>
        DB2,
    }
    
    /// <summary>
    /// Esito verifica trasmissibilità
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortServ" +
        "ice")]
    public enum EsitoVerificaTrasmissibilita {
        
        SI,
        
        NO,
    }
    
    /// <summary>
    /// Esito verifica trasmissibilità
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="EsitoVerificaTrasmissibilita", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Proxies.Legacy.SerValDMAPortServ" +
        "ice2")]
    public enum EsitoVerificaTrasmissibilita1 {
        
        SI,
        
        NO,
    }

    /// <summary>
    /// Contratto CaratteristicheContributive
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dto.ws.web.servaldma.lannovan.it/servaldma/", ConfigurationName="ControlliEstesi_DLL.WS_CC.ICaratteristicheContributive")]
    public interface ICaratteristicheContributive {
        
        // CODEGEN: Generating message contract since the operation GetCaratteristicheContributivePosPA is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributivePosPA", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributivePosPAResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributivePosPACaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCaratteristicheContributivePosPAResponse GetCaratteristicheContributivePosPA(GetCaratteristicheContributivePosPARequest request);
        
        // CODEGEN: Generating message contract since the operation GetCaratteristicheContributivePosPA is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributivePosPA", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributivePosPAResponse")]
        System.Threading.Tasks.Task<GetCaratteristicheContributivePosPAResponse> GetCaratteristicheContributivePosPAAsync(GetCaratteristicheContributivePosPARequest request);
        
        // CODEGEN: Generating message contract since the operation GetCaratteristicheContributiveList is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveList", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveListCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCaratteristicheContributiveListResponse GetCaratteristicheContributiveList(GetCaratteristicheContributiveListRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCaratteristicheContributiveList is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveList", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveListResponse")]
        System.Threading.Tasks.Task<GetCaratteristicheContributiveListResponse> GetCaratteristicheContributiveListAsync(GetCaratteristicheContributiveListRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCaratteristicheContributiveSingle is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveSingle", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveSingleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveSingleCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCaratteristicheContributiveSingleResponse GetCaratteristicheContributiveSingle(GetCaratteristicheContributiveSingleRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCaratteristicheContributiveSingle is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveSingle", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributiveSingleResponse")]
        System.Threading.Tasks.Task<GetCaratteristicheContributiveSingleResponse> GetCaratteristicheContributiveSingleAsync(GetCaratteristicheContributiveSingleRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUnitaOperative is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUnita" +
            "Operative", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUnitaOperativeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUnita" +
            "OperativeCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetUnitaOperativeResponse1 GetUnitaOperative(GetUnitaOperativeRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUnitaOperative is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUnita" +
            "Operative", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetUnitaOperativeResponse")]
        System.Threading.Tasks.Task<GetUnitaOperativeResponse1> GetUnitaOperativeAsync(GetUnitaOperativeRequest request);
        
        // CODEGEN: Generating message contract since the operation CarContrPosSportSpett is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCo" +
            "ntrPosSportSpett", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarContrPosSportSpett" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCo" +
            "ntrPosSportSpettCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CarContrPosSportSpettResponse CarContrPosSportSpett(CarContrPosSportSpettRequest request);
        
        // CODEGEN: Generating message contract since the operation CarContrPosSportSpett is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCo" +
            "ntrPosSportSpett", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarContrPosSportSpett" +
            "Response")]
        System.Threading.Tasks.Task<CarContrPosSportSpettResponse> CarContrPosSportSpettAsync(CarContrPosSportSpettRequest request);
        
        // CODEGEN: Generating message contract since the operation VerificaAnagraficaExLANNOVAN is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVAN", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVANResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVANCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VerificaAnagraficaExLANNOVANResponse VerificaAnagraficaExLANNOVAN(VerificaAnagraficaExLANNOVANRequest request);
        
        // CODEGEN: Generating message contract since the operation VerificaAnagraficaExLANNOVAN is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVAN", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVANResponse")]
        System.Threading.Tasks.Task<VerificaAnagraficaExLANNOVANResponse> VerificaAnagraficaExLANNOVANAsync(VerificaAnagraficaExLANNOVANRequest request);
        
        // CODEGEN: Generating message contract since the operation VerificaAnagraficaExLANNOVAN2 is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVAN2", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVAN2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVAN2CaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VerificaAnagraficaExLANNOVAN2Response VerificaAnagraficaExLANNOVAN2(VerificaAnagraficaExLANNOVAN2Request request);
        
        // CODEGEN: Generating message contract since the operation VerificaAnagraficaExLANNOVAN2 is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVAN2", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Verifi" +
            "caAnagraficaExLANNOVAN2Response")]
        System.Threading.Tasks.Task<VerificaAnagraficaExLANNOVAN2Response> VerificaAnagraficaExLANNOVAN2Async(VerificaAnagraficaExLANNOVAN2Request request);
        
        // CODEGEN: Generating message contract since the operation CarContrPosDMAG is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCo" +
            "ntrPosDMAG", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarContrPosDMAGResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCo" +
            "ntrPosDMAGCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CarContrPosDMAGResponse CarContrPosDMAG(CarContrPosDMAGRequest request);
        
        // CODEGEN: Generating message contract since the operation CarContrPosDMAG is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarCo" +
            "ntrPosDMAG", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/CarContrPosDMAGResponse")]
        System.Threading.Tasks.Task<CarContrPosDMAGResponse> CarContrPosDMAGAsync(CarContrPosDMAGRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCaratteristicheContributive2 is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributive2", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributive2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributive2CaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCaratteristicheContributive2Response GetCaratteristicheContributive2(GetCaratteristicheContributive2Request request);
        
        // CODEGEN: Generating message contract since the operation GetCaratteristicheContributive2 is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributive2", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCarat" +
            "teristicheContributive2Response")]
        System.Threading.Tasks.Task<GetCaratteristicheContributive2Response> GetCaratteristicheContributive2Async(GetCaratteristicheContributive2Request request);
        
        // CODEGEN: Generating message contract since the operation IntegritaControlli is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Integri" +
            "taControlli", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/IntegritaControlliResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Integri" +
            "taControlliCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IntegritaControlliResponse1 IntegritaControlli(IntegritaControlliRequest1 request);
        
        // CODEGEN: Generating message contract since the operation IntegritaControlli is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/Integri" +
            "taControlli", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/IntegritaControlliResponse" +
            "")]
        System.Threading.Tasks.Task<IntegritaControlliResponse1> IntegritaControlliAsync(IntegritaControlliRequest1 request);
        
        // CODEGEN: Generating message contract since the operation GetComponents is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetComp" +
            "onents", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetComponentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetComp" +
            "onentsCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetComponentsResponse GetComponents(GetComponentsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetComponents is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetComp" +
            "onents", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetComponentsResponse")]
        System.Threading.Tasks.Task<GetComponentsResponse> GetComponentsAsync(GetComponentsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetControlli is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCont" +
            "rolli", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetControlliResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCont" +
            "rolliCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetControlliResponse GetControlli(GetControlliRequest request);
        
        // CODEGEN: Generating message contract since the operation GetControlli is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetCont" +
            "rolli", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetControlliResponse")]
        System.Threading.Tasks.Task<GetControlliResponse> GetControlliAsync(GetControlliRequest request);
        
        // CODEGEN: Generating message contract since the operation GetNewsAvvisi is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNews" +
            "Avvisi", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNewsAvvisiResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CaratteristicheContributiveFaultException), Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNews" +
            "AvvisiCaratteristicheContributiveFaultExceptionFault", Name="CaratteristicheContributiveFaultException", Namespace="http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNewsAvvisiResponse GetNewsAvvisi(GetNewsAvvisiRequest request);
        
        // CODEGEN: Generating message contract since the operation GetNewsAvvisi is not RPC nor Document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNews" +
            "Avvisi", ReplyAction="http://dto.ws.web.servaldma.lannovan.it/servaldma/ICaratteristicheContributive/GetNewsAvvisiResponse")]
        System.Threading.Tasks.Task<GetNewsAvvisiResponse> GetNewsAvvisiAsync(GetNewsAvvisiRequest request);
    }
}
