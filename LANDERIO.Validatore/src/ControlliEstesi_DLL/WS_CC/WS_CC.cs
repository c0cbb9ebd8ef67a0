namespace ControlliEstesi_DLL.WS_CC
{
    using System.ServiceModel;
    using System.ComponentModel;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/WSFaqNewsAvvisi.Service.FaqNewsAvvisi.Models", IncludeInSchema=true)]
        public class DatiNewsAvviso : object {
        
        private string autoreField;

        private bool dataCreazioneFieldSpecified;
        private System.DateTime dataCreazioneField;

        private bool dataFineVisualizzazioneFieldSpecified;
        private System.DateTime dataFineVisualizzazioneField;

        private bool dataInizioVisualizzazioneFieldSpecified;
        private System.DateTime dataInizioVisualizzazioneField;

        private bool dataUltimaModificaFieldSpecified;
        private System.DateTime dataUltimaModificaField;

        private string descrizioneBreveField;

        private string descrizioneEstesaField;

        private string descrizioneUrlField;

        private bool idAmbitoFieldSpecified;
        private System.Nullable<int> idAmbitoField;

        private bool idApplicazioneFieldSpecified;
        private int idApplicazioneField;

        private bool idCategoriaFieldSpecified;
        private System.Nullable<int> idCategoriaField;

        private bool idFunzionalitaFieldSpecified;
        private System.Nullable<int> idFunzionalitaField;

        private bool idNewsAvvisoFieldSpecified;
        private int idNewsAvvisoField;

        private string[] listaTagField;

        private string nomeAmbitoField;

        private string nomeApplicazioneField;

        private string nomeCategoriaField;

        private string nomeFunzionalitaField;

        private bool prioritaFieldSpecified;
        private int prioritaField;

        private string tipoVisibilitaField;

        private string titoloField;

        private string urlField;

        private bool visibilitaFieldSpecified;
        private int visibilitaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0, IsNullable=true)]
        public string autore {
            get {
                return this.autoreField;
            }
            set {
                this.autoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime dataCreazione {
            get {
                return this.dataCreazioneField;
            }
            set {
                this.dataCreazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataCreazioneSpecified {
            get {
                return this.dataCreazioneFieldSpecified;
            }
            set {
                this.dataCreazioneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime dataFineVisualizzazione {
            get {
                return this.dataFineVisualizzazioneField;
            }
            set {
                this.dataFineVisualizzazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataFineVisualizzazioneSpecified {
            get {
                return this.dataFineVisualizzazioneFieldSpecified;
            }
            set {
                this.dataFineVisualizzazioneFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime dataInizioVisualizzazione {
            get {
                return this.dataInizioVisualizzazioneField;
            }
            set {
                this.dataInizioVisualizzazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataInizioVisualizzazioneSpecified {
            get {
                return this.dataInizioVisualizzazioneFieldSpecified;
            }
            set {
                this.dataInizioVisualizzazioneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime dataUltimaModifica {
            get {
                return this.dataUltimaModificaField;
            }
            set {
                this.dataUltimaModificaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataUltimaModificaSpecified {
            get {
                return this.dataUltimaModificaFieldSpecified;
            }
            set {
                this.dataUltimaModificaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5, IsNullable=true)]
        public string descrizioneBreve {
            get {
                return this.descrizioneBreveField;
            }
            set {
                this.descrizioneBreveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6, IsNullable=true)]
        public string descrizioneEstesa {
            get {
                return this.descrizioneEstesaField;
            }
            set {
                this.descrizioneEstesaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7, IsNullable=true)]
        public string descrizioneUrl {
            get {
                return this.descrizioneUrlField;
            }
            set {
                this.descrizioneUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8, IsNullable=true)]
        public System.Nullable<int> idAmbito {
            get {
                return this.idAmbitoField;
            }
            set {
                this.idAmbitoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idAmbitoSpecified {
            get {
                return this.idAmbitoFieldSpecified;
            }
            set {
                this.idAmbitoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int idApplicazione {
            get {
                return this.idApplicazioneField;
            }
            set {
                this.idApplicazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idApplicazioneSpecified {
            get {
                return this.idApplicazioneFieldSpecified;
            }
            set {
                this.idApplicazioneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10, IsNullable=true)]
        public System.Nullable<int> idCategoria {
            get {
                return this.idCategoriaField;
            }
            set {
                this.idCategoriaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idCategoriaSpecified {
            get {
                return this.idCategoriaFieldSpecified;
            }
            set {
                this.idCategoriaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11, IsNullable=true)]
        public System.Nullable<int> idFunzionalita {
            get {
                return this.idFunzionalitaField;
            }
            set {
                this.idFunzionalitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idFunzionalitaSpecified {
            get {
                return this.idFunzionalitaFieldSpecified;
            }
            set {
                this.idFunzionalitaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int idNewsAvviso {
            get {
                return this.idNewsAvvisoField;
            }
            set {
                this.idNewsAvvisoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idNewsAvvisoSpecified {
            get {
                return this.idNewsAvvisoFieldSpecified;
            }
            set {
                this.idNewsAvvisoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArray(Order=13, IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] listaTag {
            get {
                return this.listaTagField;
            }
            set {
                this.listaTagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14, IsNullable=true)]
        public string nomeAmbito {
            get {
                return this.nomeAmbitoField;
            }
            set {
                this.nomeAmbitoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15, IsNullable=true)]
        public string nomeApplicazione {
            get {
                return this.nomeApplicazioneField;
            }
            set {
                this.nomeApplicazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16, IsNullable=true)]
        public string nomeCategoria {
            get {
                return this.nomeCategoriaField;
            }
            set {
                this.nomeCategoriaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17, IsNullable=true)]
        public string nomeFunzionalita {
            get {
                return this.nomeFunzionalitaField;
            }
            set {
                this.nomeFunzionalitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int priorita {
            get {
                return this.prioritaField;
            }
            set {
                this.prioritaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prioritaSpecified {
            get {
                return this.prioritaFieldSpecified;
            }
            set {
                this.prioritaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19, IsNullable=true)]
        public string tipoVisibilita {
            get {
                return this.tipoVisibilitaField;
            }
            set {
                this.tipoVisibilitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20, IsNullable=true)]
        public string titolo {
            get {
                return this.titoloField;
            }
            set {
                this.titoloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21, IsNullable=true)]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public int visibilita {
            get {
                return this.visibilitaField;
            }
            set {
                this.visibilitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool visibilitaSpecified {
            get {
                return this.visibilitaFieldSpecified;
            }
            set {
                this.visibilitaFieldSpecified = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public class CaratteristicheContributiveClient : System.ServiceModel.ClientBase<ICaratteristicheContributive>, ICaratteristicheContributive {
            
            /// <summary>
            /// Enumeration of all endpoints defined in this client's configuration file, minus those that use a configured (named) binding.
            /// </summary>
            public enum EndpointConfiguration {
                
                /// <remarks/>
                wsHttpBinding,

                /// <remarks/>
                basicHttpBinding,
            }

            public CaratteristicheContributiveClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                    base(binding, remoteAddress) {
            }
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            GetCaratteristicheContributivePosPAResponse ICaratteristicheContributive.GetCaratteristicheContributivePosPA(GetCaratteristicheContributivePosPARequest request) {
                return base.Channel.GetCaratteristicheContributivePosPA(request);
            }
            
            public CCPubblicoResponse GetCaratteristicheContributivePosPA(CCPubblicoRequest input) {
                GetCaratteristicheContributivePosPARequest inValue = new GetCaratteristicheContributivePosPARequest();
                inValue.input = input;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                GetCaratteristicheContributivePosPAResponse retVal = client.GetCaratteristicheContributivePosPA(inValue);
                return retVal.GetCaratteristicheContributivePosPAResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<GetCaratteristicheContributivePosPAResponse> ICaratteristicheContributive.GetCaratteristicheContributivePosPAAsync(GetCaratteristicheContributivePosPARequest request) {
                return base.Channel.GetCaratteristicheContributivePosPAAsync(request);
            }
            
            public System.Threading.Tasks.Task<GetCaratteristicheContributivePosPAResponse> GetCaratteristicheContributivePosPAAsync(CCPubblicoRequest input) {
                GetCaratteristicheContributivePosPARequest inValue = new GetCaratteristicheContributivePosPARequest();
                inValue.input = input;
                return ((ICaratteristicheContributive)(this)).GetCaratteristicheContributivePosPAAsync(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            GetCaratteristicheContributiveListResponse ICaratteristicheContributive.GetCaratteristicheContributiveList(GetCaratteristicheContributiveListRequest request) {
                return base.Channel.GetCaratteristicheContributiveList(request);
            }
            
            public GetCaratteristicheContributiveResponse GetCaratteristicheContributiveList(GetCaratteristicheContributiveRequest request) {
                GetCaratteristicheContributiveListRequest inValue = new GetCaratteristicheContributiveListRequest();
                inValue.request = request;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                GetCaratteristicheContributiveListResponse retVal = client.GetCaratteristicheContributiveList(inValue);
                return retVal.GetCaratteristicheContributiveListResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<GetCaratteristicheContributiveListResponse> ICaratteristicheContributive.GetCaratteristicheContributiveListAsync(GetCaratteristicheContributiveListRequest request) {
                return base.Channel.GetCaratteristicheContributiveListAsync(request);
            }
            
            public System.Threading.Tasks.Task<GetCaratteristicheContributiveListResponse> GetCaratteristicheContributiveListAsync(GetCaratteristicheContributiveRequest request) {
                GetCaratteristicheContributiveListRequest inValue = new GetCaratteristicheContributiveListRequest();
                inValue.request = request;
                return ((ICaratteristicheContributive)(this)).GetCaratteristicheContributiveListAsync(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            GetCaratteristicheContributiveSingleResponse ICaratteristicheContributive.GetCaratteristicheContributiveSingle(GetCaratteristicheContributiveSingleRequest request) {
                return base.Channel.GetCaratteristicheContributiveSingle(request);
            }
            
            public GetCaratteristicheContributiveResponse GetCaratteristicheContributiveSingle(string Matricola, int AnnoMeseGiorno, Source source) {
                GetCaratteristicheContributiveSingleRequest inValue = new GetCaratteristicheContributiveSingleRequest();
                inValue.Matricola = Matricola;
                inValue.AnnoMeseGiorno = AnnoMeseGiorno;
                inValue.source = source;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                GetCaratteristicheContributiveSingleResponse retVal = client.GetCaratteristicheContributiveSingle(inValue);
                return retVal.GetCaratteristicheContributiveSingleResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<GetCaratteristicheContributiveSingleResponse> ICaratteristicheContributive.GetCaratteristicheContributiveSingleAsync(GetCaratteristicheContributiveSingleRequest request) {
                return base.Channel.GetCaratteristicheContributiveSingleAsync(request);
            }
            
            public System.Threading.Tasks.Task<GetCaratteristicheContributiveSingleResponse> GetCaratteristicheContributiveSingleAsync(string Matricola, int AnnoMeseGiorno, Source source) {
                GetCaratteristicheContributiveSingleRequest inValue = new GetCaratteristicheContributiveSingleRequest();
                inValue.Matricola = Matricola;
                inValue.AnnoMeseGiorno = AnnoMeseGiorno;
                inValue.source = source;
                return ((ICaratteristicheContributive)(this)).GetCaratteristicheContributiveSingleAsync(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            GetUnitaOperativeResponse1 ICaratteristicheContributive.GetUnitaOperative(GetUnitaOperativeRequest request) {
                return base.Channel.GetUnitaOperative(request);
            }
            
            public GetUnitaOperativeResponse GetUnitaOperative(string Matricola, int AnnoMeseGiorno, Source source) {
                GetUnitaOperativeRequest inValue = new GetUnitaOperativeRequest();
                inValue.Matricola = Matricola;
                inValue.AnnoMeseGiorno = AnnoMeseGiorno;
                inValue.source = source;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                GetUnitaOperativeResponse1 retVal = client.GetUnitaOperative(inValue);
                return retVal.GetUnitaOperativeResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<GetUnitaOperativeResponse1> ICaratteristicheContributive.GetUnitaOperativeAsync(GetUnitaOperativeRequest request) {
                return base.Channel.GetUnitaOperativeAsync(request);
            }
            
            public System.Threading.Tasks.Task<GetUnitaOperativeResponse1> GetUnitaOperativeAsync(string Matricola, int AnnoMeseGiorno, Source source) {
                GetUnitaOperativeRequest inValue = new GetUnitaOperativeRequest();
                inValue.Matricola = Matricola;
                inValue.AnnoMeseGiorno = AnnoMeseGiorno;
                inValue.source = source;
                return ((ICaratteristicheContributive)(this)).GetUnitaOperativeAsync(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            CarContrPosSportSpettResponse ICaratteristicheContributive.CarContrPosSportSpett(CarContrPosSportSpettRequest request) {
                return base.Channel.CarContrPosSportSpett(request);
            }
            
            public System.Data.DataSet CarContrPosSportSpett(System.Data.DataSet ds) {
                CarContrPosSportSpettRequest inValue = new CarContrPosSportSpettRequest();
                inValue.ds = ds;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                CarContrPosSportSpettResponse retVal = client.CarContrPosSportSpett(inValue);
                return retVal.CarContrPosSportSpettResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<CarContrPosSportSpettResponse> ICaratteristicheContributive.CarContrPosSportSpettAsync(CarContrPosSportSpettRequest request) {
                return base.Channel.CarContrPosSportSpettAsync(request);
            }
            
            public System.Threading.Tasks.Task<CarContrPosSportSpettResponse> CarContrPosSportSpettAsync(System.Data.DataSet ds) {
                CarContrPosSportSpettRequest inValue = new CarContrPosSportSpettRequest();
                inValue.ds = ds;
                return ((ICaratteristicheContributive)(this)).CarContrPosSportSpettAsync(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            VerificaAnagraficaExLANNOVANResponse ICaratteristicheContributive.VerificaAnagraficaExLANNOVAN(VerificaAnagraficaExLANNOVANRequest request) {
                return base.Channel.VerificaAnagraficaExLANNOVAN(request);
            }
            
            public VerificaAnagraficaExLANNOVANResult VerificaAnagraficaExLANNOVAN(Azienda[] aziende, string descrizioneErroreValidazione) {
                VerificaAnagraficaExLANNOVANRequest inValue = new VerificaAnagraficaExLANNOVANRequest();
                inValue.aziende = aziende;
                inValue.descrizioneErroreValidazione = descrizioneErroreValidazione;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                VerificaAnagraficaExLANNOVANResponse retVal = client.VerificaAnagraficaExLANNOVAN(inValue);
                return retVal.VerificaAnagraficaExLANNOVANResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<VerificaAnagraficaExLANNOVANResponse> ICaratteristicheContributive.VerificaAnagraficaExLANNOVANAsync(VerificaAnagraficaExLANNOVANRequest request) {
                return base.Channel.VerificaAnagraficaExLANNOVANAsync(request);
            }
            
            public System.Threading.Tasks.Task<VerificaAnagraficaExLANNOVANResponse> VerificaAnagraficaExLANNOVANAsync(Azienda[] aziende, string descrizioneErroreValidazione) {
                VerificaAnagraficaExLANNOVANRequest inValue = new VerificaAnagraficaExLANNOVANRequest();
                inValue.aziende = aziende;
                inValue.descrizioneErroreValidazione = descrizioneErroreValidazione;
                return ((ICaratteristicheContributive)(this)).VerificaAnagraficaExLANNOVANAsync(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            VerificaAnagraficaExLANNOVAN2Response ICaratteristicheContributive.VerificaAnagraficaExLANNOVAN2(VerificaAnagraficaExLANNOVAN2Request request) {
                return base.Channel.VerificaAnagraficaExLANNOVAN2(request);
            }
            
            public VerificaAnagraficaExLANNOVANResult VerificaAnagraficaExLANNOVAN2(string ricostruzioneCarriera, Azienda1[] aziende, string descrizioneErroreValidazione) {
                VerificaAnagraficaExLANNOVAN2Request inValue = new VerificaAnagraficaExLANNOVAN2Request();
                inValue.ricostruzioneCarriera = ricostruzioneCarriera;
                inValue.aziende = aziende;
                inValue.descrizioneErroreValidazione = descrizioneErroreValidazione;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                VerificaAnagraficaExLANNOVAN2Response retVal = client.VerificaAnagraficaExLANNOVAN2(inValue);
                return retVal.VerificaAnagraficaExLANNOVAN2Result; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<VerificaAnagraficaExLANNOVAN2Response> ICaratteristicheContributive.VerificaAnagraficaExLANNOVAN2Async(VerificaAnagraficaExLANNOVAN2Request request) {
                return base.Channel.VerificaAnagraficaExLANNOVAN2Async(request);
            }
            
            public System.Threading.Tasks.Task<VerificaAnagraficaExLANNOVAN2Response> VerificaAnagraficaExLANNOVAN2Async(string ricostruzioneCarriera, Azienda1[] aziende, string descrizioneErroreValidazione) {
                VerificaAnagraficaExLANNOVAN2Request inValue = new VerificaAnagraficaExLANNOVAN2Request();
                inValue.ricostruzioneCarriera = ricostruzioneCarriera;
                inValue.aziende = aziende;
                inValue.descrizioneErroreValidazione = descrizioneErroreValidazione;
                return ((ICaratteristicheContributive)(this)).VerificaAnagraficaExLANNOVAN2Async(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            CarContrPosDMAGResponse ICaratteristicheContributive.CarContrPosDMAG(CarContrPosDMAGRequest request) {
                return base.Channel.CarContrPosDMAG(request);
            }
            
            public System.Data.DataSet CarContrPosDMAG(System.Data.DataSet ds, out System.DateTime TimeStampRichiesta) {
                CarContrPosDMAGRequest inValue = new CarContrPosDMAGRequest();
                inValue.ds = ds;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                CarContrPosDMAGResponse retVal = client.CarContrPosDMAG(inValue);
                TimeStampRichiesta = retVal.TimeStampRichiesta;
                return retVal.CarContrPosDMAGResult; 
            }
            
            public System.Threading.Tasks.Task<CarContrPosDMAGResponse> CarContrPosDMAGAsync(CarContrPosDMAGRequest request) {
                return base.Channel.CarContrPosDMAGAsync(request);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            GetCaratteristicheContributive2Response ICaratteristicheContributive.GetCaratteristicheContributive2(GetCaratteristicheContributive2Request request) {
                return base.Channel.GetCaratteristicheContributive2(request);
            }
            
            public GetCaratteristicheContributiveResponse2 GetCaratteristicheContributive2(GetCaratteristicheContributiveRequest2 request) {
                GetCaratteristicheContributive2Request inValue = new GetCaratteristicheContributive2Request();
                inValue.request = request;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                GetCaratteristicheContributive2Response retVal = client.GetCaratteristicheContributive2(inValue);
                return retVal.GetCaratteristicheContributive2Result; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<GetCaratteristicheContributive2Response> ICaratteristicheContributive.GetCaratteristicheContributive2Async(GetCaratteristicheContributive2Request request) {
                return base.Channel.GetCaratteristicheContributive2Async(request);
            }
            
            public System.Threading.Tasks.Task<GetCaratteristicheContributive2Response> GetCaratteristicheContributive2Async(GetCaratteristicheContributiveRequest2 request) {
                GetCaratteristicheContributive2Request inValue = new GetCaratteristicheContributive2Request();
                inValue.request = request;
                return ((ICaratteristicheContributive)(this)).GetCaratteristicheContributive2Async(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            IntegritaControlliResponse1 ICaratteristicheContributive.IntegritaControlli(IntegritaControlliRequest1 request) {
                return base.Channel.IntegritaControlli(request);
            }
            
            public IntegritaControlliResponse IntegritaControlli(IntegritaControlliRequest request) {
                IntegritaControlliRequest1 inValue = new IntegritaControlliRequest1();
                inValue.request = request;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                IntegritaControlliResponse1 retVal = client.IntegritaControlli(inValue);
                return retVal.IntegritaControlliResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<IntegritaControlliResponse1> ICaratteristicheContributive.IntegritaControlliAsync(IntegritaControlliRequest1 request) {
                return base.Channel.IntegritaControlliAsync(request);
            }
            
            public System.Threading.Tasks.Task<IntegritaControlliResponse1> IntegritaControlliAsync(IntegritaControlliRequest request) {
                IntegritaControlliRequest1 inValue = new IntegritaControlliRequest1();
                inValue.request = request;
                return ((ICaratteristicheContributive)(this)).IntegritaControlliAsync(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            GetComponentsResponse ICaratteristicheContributive.GetComponents(GetComponentsRequest request) {
                return base.Channel.GetComponents(request);
            }
            
            public ComponentResponse GetComponents(ref ComponentRequest request) {
                GetComponentsRequest inValue = new GetComponentsRequest();
                inValue.request = request;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                GetComponentsResponse retVal = client.GetComponents(inValue);
                request = retVal.request;
                return retVal.GetComponentsResult; 
            }
            
            public System.Threading.Tasks.Task<GetComponentsResponse> GetComponentsAsync(GetComponentsRequest request) {
                return base.Channel.GetComponentsAsync(request);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            GetControlliResponse ICaratteristicheContributive.GetControlli(GetControlliRequest request) {
                return base.Channel.GetControlli(request);
            }
            
            public DownloadResponse GetControlli(string collezione, string existingFileCheckSum) {
                GetControlliRequest inValue = new GetControlliRequest();
                inValue.collezione = collezione;
                inValue.existingFileCheckSum = existingFileCheckSum;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                GetControlliResponse retVal = client.GetControlli(inValue);
                return retVal.GetControlliResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<GetControlliResponse> ICaratteristicheContributive.GetControlliAsync(GetControlliRequest request) {
                return base.Channel.GetControlliAsync(request);
            }
            
            public System.Threading.Tasks.Task<GetControlliResponse> GetControlliAsync(string collezione, string existingFileCheckSum) {
                GetControlliRequest inValue = new GetControlliRequest();
                inValue.collezione = collezione;
                inValue.existingFileCheckSum = existingFileCheckSum;
                return ((ICaratteristicheContributive)(this)).GetControlliAsync(inValue);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            GetNewsAvvisiResponse ICaratteristicheContributive.GetNewsAvvisi(GetNewsAvvisiRequest request) {
                return base.Channel.GetNewsAvvisi(request);
            }
            
            public NewsAvvisiResponse GetNewsAvvisi(NewsAvvisiRequest request) {
                GetNewsAvvisiRequest inValue = new GetNewsAvvisiRequest();
                inValue.request = request;
                ICaratteristicheContributive client = ((ICaratteristicheContributive)(this));
                GetNewsAvvisiResponse retVal = client.GetNewsAvvisi(inValue);
                return retVal.GetNewsAvvisiResult; 
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
            System.Threading.Tasks.Task<GetNewsAvvisiResponse> ICaratteristicheContributive.GetNewsAvvisiAsync(GetNewsAvvisiRequest request) {
                return base.Channel.GetNewsAvvisiAsync(request);
            }
            
            public System.Threading.Tasks.Task<GetNewsAvvisiResponse> GetNewsAvvisiAsync(NewsAvvisiRequest request) {
                GetNewsAvvisiRequest inValue = new GetNewsAvvisiRequest();
                inValue.request = request;
                return ((ICaratteristicheContributive)(this)).GetNewsAvvisiAsync(inValue);
            }

            public virtual System.Threading.Tasks.Task OpenAsync() {
                return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
            }
    }
    
    /// <summary>
    ///A type containing any XML element.
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil-lib", "2.1.0.0")]
    [System.Xml.Serialization.XmlSchemaProviderAttribute(null, IsAny=true)]
    public class ArrayOfXElement : object, System.Xml.Serialization.IXmlSerializable {
        private System.Collections.Generic.List<System.Xml.Linq.XElement> fNodesField;
        public virtual System.Collections.Generic.List<System.Xml.Linq.XElement> Nodes {
            get {
                return this.fNodesField;
            }
        }
    
        public virtual System.Xml.Schema.XmlSchema GetSchema() {
            return null;
        }
    
        public virtual void WriteXml(System.Xml.XmlWriter writer) {
            if ((this.fNodesField != null)) {
                for (int i = 0; (i < this.fNodesField.Count); i = (i + 1)) {
                    ((System.Xml.Linq.XElement)(this.fNodesField[i])).WriteTo(writer);
                }
            }
        }
    
        public virtual void ReadXml(System.Xml.XmlReader reader) {
            if ((reader == null)) {
                throw new System.ArgumentNullException("reader");
            }
            if ((this.fNodesField == null)) {
                this.fNodesField = new System.Collections.Generic.List<System.Xml.Linq.XElement>();
            }
            reader.MoveToContent();
            if (((reader.NodeType == System.Xml.XmlNodeType.Element) && (reader.IsEmptyElement == false))) {
                reader.ReadStartElement();
                reader.MoveToContent();
                while ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    System.Xml.Linq.XElement element = ((System.Xml.Linq.XElement)(System.Xml.Linq.XElement.ReadFrom(reader)));
                    this.fNodesField.Add(element);
                    reader.MoveToContent();
                }
                reader.ReadEndElement();
            }
            else {
                reader.Skip();
            }
        }
}
}
