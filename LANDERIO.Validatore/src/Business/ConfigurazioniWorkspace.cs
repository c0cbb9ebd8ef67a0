namespace LANDERIO.Validatore.Business
{
    /// <summary>
    /// Class che contiene le configurazioni usate nell'IDE WORKSPACE
    /// File di configurazione: Configurazioni.json
    /// </summary>
    public class ConfigurazioniWorkspace
    {
        /// <summary>
        /// Proxy DLL
        /// </summary>
        public string ENV_ScriptProxyPath { get; set; }

        /// <summary>
        /// Url di test
        /// </summary>
        public string ENV_AlternativeUrl { get; set; }

        /// <summary>
        /// Default namespace
        /// </summary>
        public string ENV_DefaultNamespace { get; set; }

        /// <summary>
        /// Runtime namespace
        /// </summary>
        public string ENV_RuntimeDLLNamespace { get; set; }

        /// <summary>
        /// Encoding
        /// </summary>
        public string ENV_XSLTEncoding { get; set; }

        /// <summary>
        /// Basic http security mode
        /// </summary>
        public string ENV_BasicHttpSecurityMode { get; internal set; }

        /// <summary>
        /// Url di repository distribuzioni software (validatore)
        /// </summary>
        public string ENV_UrlDistribuzioniSoftware { get; set; }

        /// <summary>
        /// Url per pubblicazione messaggi
        /// </summary>
        public string ENV_UrlAreaMessaggi { get; set; }

        /// <summary>
        /// Url di repository controlli
        /// </summary>
        public string ENV_UrlControlli { get; set; }

        /// <summary>
        /// Percorso di sviluppo dei controlli
        /// </summary>
        public string ENV_CartellaRadiceControlliDEV { get; set; }

        /// <summary>
        /// Ambiente di lavoro DEV/TEST/PROD
        /// </summary>
        public string Applicazione_AmbienteDiLavoro { get; set; }

        /// <summary>
        /// Percorso della cartella in cui è installata l'APP
        /// </summary>
        public string APPFolder { get; set; }


        /// <summary>
        /// Nome cartella per i dati di applicazione
        /// </summary>
        public string Applicazione_NomeCartella
        {
            // Only code inside this assembly can change the folder name, while JSON
            // deserialization with a default setter sees it as read-only, so a value in the
            // configuration file may not be applied.
            get;
            internal set;
        }

        /// <summary>
        /// Nome cartella per i file delle preferenze e di log
        /// </summary>
        public string Applicazione_NomeCartella_WorkFolder { get; set; }

        /// <summary>
        /// Nome cartella per i file XML
        /// </summary>
        public string Applicazione_NomeCartella_XML { get; set; }

        /// <summary>
        /// Nome cartella per i file XSD
        /// </summary>
        public string Applicazione_NomeCartella_XSD { get; set; }

        /// <summary>
        /// Nome cartella per i file XSLT
        /// </summary>
        public string Applicazione_NomeCartella_XSLT { get; set; }

        /// <summary>
        /// Nome cartella per la distribuzione del software
        /// </summary>
        public string Applicazione_NomeCartella_DIST { get; set; }

        /// <summary>
        /// Nome cartella per i file ZIP
        /// </summary>
        public string Applicazione_NomeCartella_ZIP { get; set; }


        /// <summary>
        /// Nome file che contiene i file dei controlli estesi
        /// </summary>
        public string Applicazione_NomeFile_ZipControlliEstesi
        {
            // The setter is internal, so outside this assembly the archive name of the extended
            // rules can be read but not assigned; the deserializer needs access to non-public
            // setters to fill it from the file.
            get;
            internal set;
        }

        /// <summary>
        /// Nome cartella per i controlli estesi
        /// </summary>
        public string Applicazione_NomeCartella_ControlliEstesi { get; set; }

        /// <summary>
        /// Nome cartella dei control specifici di Emens
        /// </summary>
        public string Applicazione_NomeCartella_ControlliEmens { get; set; }

        /// <summary>
        /// Nome cartella dei control specifici di UniEmens
        /// </summary>
        public string Applicazione_NomeCartella_ControlliUniEmens { get; set; }

        /// <summary>
        /// Cartella updates
        /// </summary>
        public string Applicazione_NomeCartella_Update { get; set; }

        /// <summary>
        /// Nome file del file di log delle informazioni per il sistema
        /// </summary>
        public string NomeFile_XML_LogVal { get; set; }

        /// <summary>
        /// Nome file del file xslt usato per la rimozione dei caratteri speciali
        /// </summary>
        public string NomeFile_XML_Replace { get; set; }

        /// <summary>
        /// Nome file del file xslt usato per aggiungere il namespace al documento xml
        /// </summary>
        public string NomeFile_XML_AggiuntaNamespace { get; set; }

        /// <summary>
        /// Nome file del file xslt usato per la normalizzazione in Joint
        /// </summary>
        public string NomeFile_XML_NormalizzaIn { get; set; }

        /// <summary>
        /// Percorso file di output dei controlli estesi
        /// </summary>
        public string NomeFile_XML_Output { get; set; }

        /// <summary>
        /// Nome file necessario al controllo DMAG_DS
        /// </summary>
        public string NomeFile_XML_CarContr_DMAG_DS { get; set; }

        /// <summary>
        /// Nome file necessario al controllo PosAgri
        /// </summary>
        public string NomeFile_XML_PosAgri { get; set; }

        /// <summary>
        /// Nome file necessario al controllo sportivi e spettacolo
        /// </summary>
        public string NomeFile_XML_PosSportSpet { get; set; }

        /// <summary>
        /// Nome file necessario al caricamento caratteristiche contributive di sportivi e spettacolo
        /// </summary>
        public string NomeFile_XML_CarContr_PosSportSpet { get; set; }

        /// <summary>
        /// Nome file necessario all'output dei controlli estesi
        /// </summary>
        public string NomeFile_XML_OutError { get; set; }

        /// <summary>
        /// Nome file che rappresenta l'indice delle regole (flag e DmaTypeIn)
        /// </summary>
        public string NomeFile_XML_Index { get; set; }

        /// <summary>
        /// Nome file di configurazione dei flag dell'indice
        /// </summary>
        public string NomeFile_XML_Flags { get; set; }


        /// <summary>
        /// Nome file contenente la DLL LANDERIO che espone la business logic per il progetto, ovvero i controlli estesi e lo schematron di Employee.
        /// </summary>
        public string NomeFile_DLL_EmployeeDLL { get; set; }

        /// <summary>
        /// Nome file schematron per Employee
        /// </summary>
        public string NomeFile_XSLT_Employee { get; set; }

        /// <summary>
        /// Nome file xslt per la rimozione dei caratteri speciali
        /// </summary>
        public string NomeFile_XSLT_Replace { get; set; }

        /// <summary>
        /// Nome file xslt per la trasformazione da UniEmens a testo
        /// </summary>
        public string NomeFile_XSLT_UniEmensOutput { get; set; }

        /// <summary>
        /// Nome file xslt per la trasformazione da Emens a testo
        /// </summary>
        public string NomeFile_XSLT_EmensOutput { get; set; }

        /// <summary>
        /// Nome file xslt usato per aggiungere il namespace al documento xml di una uniemens
        /// </summary>
        public string NomeFile_XSLT_AggiuntaNamespaceUniEmens { get; set; }

        /// <summary>
        /// Nome file xslt usato per aggiungere il namespace al documento xml di una emens
        /// </summary>
        public string NomeFile_XSLT_AggiuntaNamespaceEmens { get; set; }

        /// <summary>
        /// Nome file xslt per estrarre le aziende da mandare ad lannovan2017 dallo stream di output della trasformazione UniEmens
        /// </summary>
        public string NomeFile_XSLT_EstraiAziende_UniemensLannovan { get; set; }

        /// <summary>
        /// Nome file xslt per estrarre le informazioni di quadratura dallo stream di output della trasformazione UniEmens
        /// </summary>
        public string NomeFile_XSLT_EstraiDataSetCIDA { get; set; }


        /// <summary>
        /// Nome file xslt per il controllo PosAgri UniEmens on CC DMAG
        /// </summary>
        public string NomeFile_XSLT_PosAgriUNIEMens_CC_DMAG { get; set; }

        /// <summary>
        /// Nome file xslt per il controllo sportivi e spettacolo UniEmens on CC Enpals
        /// </summary>
        public string NomeFile_XSLT_PosSportSpetUNIEMENS_CC_Enpals { get; set; }


        /// <summary>
        /// Nome file XSLT dell'output dell'errore Emens
        /// </summary>
        public string NomeFile_XSLT_OutErrorsEmens { get; set; }

        /// <summary>
        /// Nome file XSLT dell'output dell'errore UniEmens
        /// </summary>
        public string NomeFile_XSLT_OutErrorsUniEmens { get; set; }


        /// <summary>
        /// Nome file salvataggio dell'XSD di Uniemens
        /// </summary>
        public string NomeFile_XSD_EnvelopeUniemens { get; set; }

        /// <summary>
        /// Nome file salvataggio dell'XSD di Emens
        /// </summary>
        public string NomeFile_XSD_EnvelopeEmens { get; set; }


        /// <summary>
        /// Unlike the other settings this one is an int, so a value in the configuration file that
        /// is not an integer makes deserialization fail instead of leaving it empty.
        /// </summary>
        public int Messaggi_IdApplicazione { get; set; }
        /// <summary>
        /// Kept next to Messaggi_IdApplicazione: the two settings are read together by the message
        /// area code.
        /// </summary>
        public string Messaggi_Tipo { get; set; }

        /// <summary>
        /// An empty public constructor lets the JSON deserializer create the object and then fill
        /// the properties; any property missing from the file stays null, or zero for the int.
        /// </summary>
        public ConfigurazioniWorkspace()
        {
        }
    }
}
