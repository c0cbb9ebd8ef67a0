namespace LANDERIO.Validatore.Business
{
    /// <summary>
    /// Contiene la rappresentazione dei settaggi dell'ambiente di lavoro.
    /// </summary>
    public class ConfigurazioniWorkspace
    {
        /// <summary>
        /// The flag is stored as a bool and exposed as a string, so configuration text can be
        /// assigned to it directly.
        /// </summary>
        private bool icENV_ScriptProxyPath;

        /// <summary>
        /// Variabile d'ambiente per indicare se  si usa un proxy locale.
        /// </summary>
        public string ENV_ScriptProxyPath 
        {
            set
            {
                // Only the exact lowercase text "true" turns the flag on. "True", "1", " true", an
                // empty string or null all give false.
                icENV_ScriptProxyPath = value == "true" ? true : false;
            }

            // This always returns "true" or "false". Reading the value back gives a normalized
            // string, not the text that was set.
            get 
            {
                return icENV_ScriptProxyPath ? "true" : "false";
            }
        }

        /// <summary>
        /// Variabile d'ambiente alternativa agli url
        /// standard  per le web services.
        /// </summary>
        public string ENV_AlternativeUrl { set; get; }

        /// <summary>
        /// Variabile d'ambiente con il namespace di default.
        /// </summary>
        public string ENV_DefaultNamespace { set; get; }

        /// <summary>
        /// Variabile d'ambiente con il namespace delle DLL caricate a runtime.
        /// </summary>
        public string ENV_RuntimeDLLNamespace { set; get; }
        /// <summary>
        /// Variabile d'ambiente encoding utilizzato per le trasformazioni XSLT.
        /// </summary>
        public string ENV_XSLTEncoding { set; get; }
        /// <summary>
        /// Variabile d'ambiente che valorizza il parametri Security di BasicHTTPBinding
        /// esempi Basic http security mode.
        /// - Message: Provides security by using the security capabilities in SOAP messages.
        /// - None: Turns off security at the message and transport layers
        /// - Transport: Provides security by using the capabilities of the transport,
        /// such as Secure Sockets Layer (SSL) over HTTP.
        /// - TransportCredentialOnly: Uses the transport layer for transfer security and
        /// client credentials.
        /// The security mode required to configure the SOAP Header Authentication capability is Message.
        /// </summary>
        public string ENV_BasicHttpSecurityMode{get{return "Transport"; } }

        /// <summary>
        /// Variabile d'ambiente per la distribuzione del software.
        /// </summary>
        public string ENV_UrlDistribuzioniSoftware { set; get; }

        /// <summary>
        /// Variabile d'ambiente per l'invio dei messaggi all' Area messagistica WC.
        /// </summary>
        public string ENV_UrlAreaMessaggi { set; get; }

        /// <summary>
        /// Variabile d'ambiente per i controlli Area Riservata .it .
        /// </summary>
        public string ENV_UrlControlli { set; get; }

        /// <summary>
        /// Cartella radice dei controlli in ambiente DEV.
        /// </summary>
        public string ENV_CartellaRadiceControlliDEV { set; get; }

        /// <summary>
        /// Ambiente di lavoro dell'applicazione.
        /// </summary>
        public string Applicazione_AmbienteDiLavoro { set; get; }
        /// <summary>
        /// Nome della cartella di lavoro dell'applicazione.
        /// </summary>
        public string APPFolder { set; get; }
        /// <summary>
        /// Nome della cartella di lavoro dell'applicazione.
        /// </summary>
        public string Applicazione_NomeCartella { get { return "WC_LANDERIO_Emens_2.0"; } }

        /// <summary>
        /// Nome della cartella WORK dell'applicazione.
        /// </summary>
        public string Applicazione_NomeCartella_WorkFolder { set; get; }

        /// <summary>
        /// Nome della cartella XML dell'applicazione.
        /// </summary>
        public string Applicazione_NomeCartella_XML { set; get; }

        /// <summary>
        /// Nome della cartella XSD dell'applicazione.
        /// </summary>
        public string Applicazione_NomeCartella_XSD { set; get; }
        /// <summary>
        /// Nome della cartella XSLT dell'applicazione.
        /// </summary>
        public string Applicazione_NomeCartella_XSLT{ set; get; }
        /// <summary>
        /// Nome della cartella DIST dell'applicazione.
        /// </summary>
        public string Applicazione_NomeCartella_DIST { set; get; }

        /// <summary>
        /// Nome della cartella Dove i controlli ortogonali esegeugnoe i validazione.
        /// </summary>
        public string Applicazione_NomeCartella_ZIP { set; get; }

        /// <summary>
        /// Nome del file zip contenente le applicazioni di controlli ortogonali scritte in C#.
        /// </summary>
        public string Applicazione_NomeFile_ZipControlliEstesi { get { return "ControlliEstesi.zip"; }}

        /// <summary>
        /// Nome della cartella che conterra' le applicazioni di controlli ortogonali
        /// scritte in C#.
        /// </summary>
        public string Applicazione_NomeCartella_ControlliEstesi { set; get; }

        /// <summary>
        /// Nome della cartella che conterra' i controlli Emens.
        /// </summary>
        public string Applicazione_NomeCartella_ControlliEmens { set; get; }

        /// <summary>
        /// Nome della cartella che conterra' i controlli UniEmens.
        /// </summary>
        public string Applicazione_NomeCartella_ControlliUniEmens { set; get; }
        /// <summary>
        /// This is the folder name for updates. It is set from configuration and has no default, so
        /// it is null until assigned.
        /// </summary>
        public string Applicazione_NomeCartella_Update { set; get; }
        /// <summary>
        /// Nome del file XML che contiene i messaggi di validazione
        /// </summary>
        public string NomeFile_XML_LogVal { set; get; }

        /// <summary>
        /// NomeFile_XML_* are file names, not paths. All of them start as null. Callers combine
        /// them with the folder properties.
        /// </summary>
        public string NomeFile_XML_Replace { set; get; }

        public string NomeFile_XML_AggiuntaNamespace { set; get; }
        public string NomeFile_XML_NormalizzaIn { set; get; }
        public string NomeFile_XML_Output { set; get; }
        public string NomeFile_XML_CarContr_DMAG_DS { set; get; }
        /// <summary>
        /// This is the XML file name for the farm position data. It goes with the
        /// PosAgriUNIEMens_CC_DMAG transform.
        /// </summary>
        public string NomeFile_XML_PosAgri { set; get; }
        /// <summary>
        /// This is the XML file name for the entertainment/sports position data. It goes with the
        /// PosSportSpetUNIEMENS_CC_Enpals transform.
        /// </summary>
        public string NomeFile_XML_PosSportSpet { set; get; }
        public string NomeFile_XML_CarContr_PosSportSpet { set; get; }
        public string NomeFile_XML_OutError { set; get; }
        public string NomeFile_XML_Index { set; get; }
        public string NomeFile_XML_Flags { get; set; }

        /// <summary>
        /// The assembly name and the XSLT names are plain names, resolved against the configured
        /// DLL and XSLT folders.
        /// </summary>
        public string NomeFile_DLL_EmployeeDLL { set; get; }
        public string NomeFile_XSLT_Employee { set; get; }
        public string NomeFile_XSLT_Replace { set; get; }
        public string NomeFile_XSLT_UniEmensOutput { set; get; }
        public string NomeFile_XSLT_EmensOutput { set; get; }
        /// <summary>
        /// The namespace transforms come in an UniEmens and an Emens variant. The caller picks the
        /// one that matches the return type.
        /// </summary>
        public string NomeFile_XSLT_AggiuntaNamespaceUniEmens { set; get; }
        public string NomeFile_XSLT_AggiuntaNamespaceEmens { get; set; }
        public string NomeFile_XSLT_EstraiAziende_UniemensLannovan { get;set;}

        public string NomeFile_XSLT_EstraiDataSetCIDA { set; get; }

        public string NomeFile_XSLT_PosAgriUNIEMens_CC_DMAG { set; get; }
        public string NomeFile_XSLT_PosSportSpetUNIEMENS_CC_Enpals { get; set; }

        /// <summary>
        /// The error output transforms are split by return type in the same way as the namespace
        /// transforms.
        /// </summary>
        public string NomeFile_XSLT_OutErrorsEmens { set; get; }
        public string NomeFile_XSLT_OutErrorsUniEmens { set; get; }

        /// <summary>
        /// The envelope schemas come in an UniEmens and an Emens variant. They are file names,
        /// resolved against the XSD folder.
        /// </summary>
        public string NomeFile_XSD_EnvelopeUniemens { get; set; }
        public string NomeFile_XSD_EnvelopeEmens { get; set; }

        /// <summary>
        /// Id applicazione per il canale messaggi Trento.
        /// </summary>
        public int Messaggi_IdApplicazione { set; get; }
        /// <summary>
        /// Tipo del messaggio da comporre.
        /// </summary>
        public string Messaggi_Tipo { set; get; }
    }
}
