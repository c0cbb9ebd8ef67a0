/*
 * Runs one validation job on an input XML file as a fixed chain of service calls, then copies the
 * results to an output folder. The chain prepares working folders and a log, downloads and
 * extracts rule sets, and runs the input through XSLT transforms with a script object. It also
 * validates against XSD, enriches the data per flag, runs extended checks, and builds an envelope
 * and an encoded receipt file. All state shared between steps lives in AppData: each step stores
 * the paths and models it produces, and later steps read them back. Inizializza must run first,
 * since it creates the logger, ServiceProvider, workspace configuration and AppData. Most steps
 * clear ConsoleLogger.Issues, call one service, and throw with the first Error message when a
 * blocking issue was recorded.
 */
using ClosedXML.Excel;
using QuestPDF.Fluent;
using LANDERIO.Validatore;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Data.SQlite.Helpers;
using LANDERIO.Validatore.FENVIRIO;
using LANDERIO.Validatore.Services.ApplicazioneService;
using LANDERIO.Validatore.Services.ApplicazioneService.IO;
using LANDERIO.Validatore.Services.ControlliService;
using LANDERIO.Validatore.Services.ControlliService.IO;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

using LANDERIO.Validatore.Services.AmbienteService;
using LANDERIO.Validatore.Services.AmbienteService.IO;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO;
using LANDERIO.Validatore.Services.RicevutaService;
using LANDERIO.Validatore.Services.RicevutaService.IO;
using LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;
using System.Text.RegularExpressions;

namespace LANDERIO.ValidatoreAuto.Worker.Providers
{
    internal class ValidatoreProvider
    {
        /// <summary>
        /// Created empty by the constructor; all the other state is built by Inizializza instead.
        /// </summary>
        public UniEMensIndivAutoInterface IXML { get; set; }

        /// <summary>
        /// Temporary-files root with a trailing separator added by Inizializza.
        /// PreparazioneAmbienteDiLavoro uses it as AppData.CurrentPath, and it is the fallback
        /// folder for the log database.
        /// </summary>
        public string PercorsoFileTemporanei { get; set; }
        /// <summary>
        /// Root of the GUID-named folder that ScaricaControlli downloads into. EstrazioneControlli
        /// reads from it outside TEST mode, and EliminaControlli deletes it recursively.
        /// </summary>
        private string PercorsoControlli { get; set; }
        /// <summary>
        /// Result-files folder as passed to Inizializza, which creates it when the value is
        /// non-empty and the folder is missing.
        /// </summary>
        private string PercorsoFilesEsito { get; set; }
        /// <summary>
        /// Full path of the log database: the chosen folder plus the log name plus ".db". It is
        /// given to Logger and copied by SalvaLogDB.
        /// </summary>
        private string PercorsoLogDB { get; set; }

        /// <summary>
        /// Run state shared by every step. Each step reads fields that an earlier step filled, so
        /// the steps only work in an order that sets each field before it is read.
        /// </summary>
        private AppData AppData { get; set; }
        /// <summary>
        /// Settings model returned by PreparazioneAmbienteDiLavoro.
        /// PersistenzaImpostazioniApplicazione builds a separate model and does not update this
        /// one.
        /// </summary>
        private ConfigurazioniModel ImpostazioniApplicazione { get; set; }
        /// <summary>
        /// Workspace configuration read once in Inizializza. It supplies the folder names, file
        /// names, URLs and runtime namespace that every path in this class is built from.
        /// </summary>
        private ConfigurazioniWorkspace ConfigurazioniWorkspace { get; set; }
        /// <summary>
        /// Its Issues list carries errors from the services back to this class. A step is only
        /// judged failed by checking ThereAreBlockingIssues after the service call.
        /// </summary>
        private ILogger ConsoleLogger { get; set; }
        /// <summary>
        /// Entry point to ApplicazioneService, AmbienteService, CaratteristicheContributiveService,
        /// ControlliService and RicevutaService. It is created in Inizializza, so every step that
        /// calls a service needs Inizializza first.
        /// </summary>
        private ServiceProvider ServiceProvider { get; set; }

        /// <summary>
        /// ApplicationData on Windows, the system temp path elsewhere; ScaricaControlli combines it
        /// with the workspace folder.
        /// </summary>
        private readonly string ENV_TEMP_FOLDER = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) : Path.GetTempPath();

        /// <summary>
        /// ApplicationData, then a separator, "ValidatoreAuto" and a closing separator, for example
        /// &lt;ApplicationData&gt;\ValidatoreAuto\ on Windows. The value is absolute, so
        /// Path.Combine ignores anything placed before it.
        /// </summary>
        public readonly string ENV_WORK_FOLDER = string.Format("{0}{1}ValidatoreAuto{1}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.DirectorySeparatorChar);

        public ValidatoreProvider()
        {
            IXML = new();
        }

        /// <summary>
        /// Must be called before any other method. It normalizes the temporary folder, creates the
        /// result and log folders when needed, starts the logger, configures Root, creates the
        /// services, reads the workspace configuration and builds AppData. An empty percorsoLogDB
        /// or nomeLogDB falls back to defaults instead of failing.
        /// </summary>
        public void Inizializza(string percorsoFileTemporanei, string percorsoFilesEsito, string percorsoLogDB, string nomeLogDB)
        {
            if (OperatingSystem.IsWindows())
            {
                // Appends the platform separator only when missing: "C:\Work" becomes "C:\Work\",
                // while "C:\Work\" stays unchanged. A null argument throws here.
                PercorsoFileTemporanei = percorsoFileTemporanei.EndsWith("\\") ? percorsoFileTemporanei : $"{percorsoFileTemporanei}\\";
            }
            else
            {
                // Same rule with "/": "/tmp/work" becomes "/tmp/work/".
                PercorsoFileTemporanei = percorsoFileTemporanei.EndsWith("/") ? percorsoFileTemporanei : $"{percorsoFileTemporanei}/";
            }

            // An empty result folder is accepted and left uncreated. An existing one is kept as it
            // is.
            if (!string.IsNullOrEmpty(percorsoFilesEsito) && !Directory.Exists(percorsoFilesEsito))
            {
                Directory.CreateDirectory(percorsoFilesEsito);
            }

            if (string.IsNullOrEmpty(percorsoLogDB))
            {
                // With no log folder given, the log database goes into the normalized temporary
                // folder, which already exists or is created elsewhere; this method does not
                // create it.
                percorsoLogDB = PercorsoFileTemporanei;
            }
            else if (!Directory.Exists(percorsoLogDB))
            {
                Directory.CreateDirectory(percorsoLogDB);
            }

            if (string.IsNullOrEmpty(nomeLogDB))
            {
                // Default log name, so the file becomes "Log.db".
                nomeLogDB = "Log";
            }

            PercorsoFilesEsito = percorsoFilesEsito;
            // Example: folder "/tmp/work/" and name "Log" give "/tmp/work/Log.db".
            PercorsoLogDB = Path.Combine(percorsoLogDB, $"{nomeLogDB}.db");

            // Logger writes to the .db file and is created at Informational level. Every step
            // reads Issues from it.
            ConsoleLogger = new Logger(PercorsoLogDB, (int)LIVELLO_LOG.Informational);
            // Root gets the log folder and name separately, not the combined PercorsoLogDB.
            Root.Configura(ConsoleLogger, PercorsoFileTemporanei, percorsoLogDB, nomeLogDB);

            ServiceProvider = new ServiceProvider();

            // The configuration is read through the service just created, so the order logger,
            // Root, ServiceProvider, read must hold.
            this.ConfigurazioniWorkspace = ServiceProvider.ApplicazioneService.LetturaConfigurazioniWorkspace(new LetturaConfigurazioniWorkspaceInput()).ConfigurazioniWorkspace;
            // Replaces whatever APPFolder the configuration held with the absolute work folder.
            // ScaricaControlli depends on this value.
            this.ConfigurazioniWorkspace.APPFolder = ENV_WORK_FOLDER;

            // Built from the raw percorsoFileTemporanei argument, not the normalized property;
            // Path.Combine adds the separator either way. EstrazioneControlli extracts rules here
            // and later steps read them from here.
            AppData = new AppData
            {
                CurrentPathControlli = Path.Combine(percorsoFileTemporanei, $"{this.ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi}")
            };
        }

        /// <summary>
        /// Reads "$.Version" from the Config.json resource embedded in the LANDERIO.Validatore
        /// assembly. If that assembly is not loaded, assembly is null and the call throws.
        /// </summary>
        internal string LetturaVersioneSoftwareStandalone()
        {
            // Stays empty only if no exception occurs before the read below assigns it.
            var versione = "";

            var n = AppDomain.CurrentDomain.GetAssemblies().Count(assembly => assembly.GetName().Name == "LANDERIO.Validatore"); //Count solo x debug

            // Picks the first loaded assembly with that exact simple name.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.GetName().Name == "LANDERIO.Validatore");

            // GetManifestResourceStream returns null when the resource name is absent, and the
            // StreamReader constructor then throws.
            using (Stream resConfigJsonStream = assembly.GetManifestResourceStream("LANDERIO.Validatore.Resources.Config.json"))
            using (StreamReader tr = new(resConfigJsonStream))
            {
                Newtonsoft.Json.Linq.JObject config = Newtonsoft.Json.Linq.JObject.Parse(tr.ReadToEnd());
                // SelectToken returns null when there is no "Version" key, so the cast or the
                // .Value access throws. Only a primitive JSON value passes the JValue cast.
                versione = ((Newtonsoft.Json.Linq.JValue)config.SelectToken("$.Version")).Value.ToString();
            }

            return versione;
        }

        internal bool PersistenzaImpostazioniApplicazione(ProxyRete proxyRete)
        {
            // Cleared first so that only issues raised by this save are checked below.
            ConsoleLogger.Issues.Clear();
            var impostazioniApplicazione = new ConfigurazioniModel();

            // Only the Personalizzato mode sends proxy settings. Every other mode turns off the
            // proxy, authentication and the system proxy alike.
            if (proxyRete.Modalita == ModalitaProxy.Personalizzato)
            {
                // Address is Protocollo, then "://", then NomeServer; the port is stored
                // separately as text.
                impostazioniApplicazione.Indirizzo = proxyRete.Protocollo + "://" + proxyRete.NomeServer;
                impostazioniApplicazione.Dominio = proxyRete.Dominio;
                impostazioniApplicazione.Porta = proxyRete.NumeroPorta.ToString();
                impostazioniApplicazione.Utente = proxyRete.Utente;
                impostazioniApplicazione.UsaProxy = true;
                // Authentication is turned on exactly when a non-blank user name is given; a blank
                // or whitespace-only user turns it off.
                impostazioniApplicazione.UsaAutenticazione = !string.IsNullOrWhiteSpace(impostazioniApplicazione.Utente);
                impostazioniApplicazione.UsaProxyDiSistema = false;
            }
            else
            {
                impostazioniApplicazione.UsaProxy = false;
                impostazioniApplicazione.UsaAutenticazione = false;
                impostazioniApplicazione.UsaProxyDiSistema = false;
            }

            var applicazioneService = ServiceProvider.ApplicazioneService;
            var input = new PersistenzaImpostazioniApplicazioneInput(impostazioniApplicazione);
            var output = applicazioneService.PersistenzaImpostazioniApplicazione(input);

            if (output.OperazioneEseguita)
            {
                // The password is never written into the persisted model. It is kept only in
                // AppData, in memory, and only after a successful save. Later network steps read
                // it from there.
                AppData.Password = proxyRete.Password;
            }

            // Checked after the password is stored, so a save that reported success but also
            // raised a blocking issue still keeps the password before throwing.
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   // blocco
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            // false means the service did not complete the save without raising a blocking issue.
            return output.OperazioneEseguita;
        }

        /// <summary>
        /// Checks reachability of the software-distribution URL, passing the password kept by
        /// PersistenzaImpostazioniApplicazione. Blocking issues throw; otherwise the service's flag
        /// is returned.
        /// </summary>
        public bool VerificaConnessioneInternet()
        {
            ConsoleLogger.Issues.Clear();

            VerificaConnessioneInternetInput input = new VerificaConnessioneInternetInput(this.ConfigurazioniWorkspace.ENV_UrlDistribuzioniSoftware, AppData.Password);
            VerificaConnessioneInternetOutput output = ServiceProvider.ApplicazioneService.VerificaConnessioneInternet(input);

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            return output.ConnessionePresente;
        }

        /// <summary>
        /// Sends AppData.OS, which PreparazioneAmbienteDiLavoro assigns. Calling this before that
        /// step sends whatever OS value AppData held at that point.
        /// </summary>
        public bool VerificaVersioneSoftware()
        {
            ConsoleLogger.Issues.Clear();

            VerificaVersioneSoftwareInput input = new VerificaVersioneSoftwareInput(this.ConfigurazioniWorkspace.ENV_UrlDistribuzioniSoftware, AppData.Password, AppData.OS);
            VerificaVersioneSoftwareOutput output = ServiceProvider.ApplicazioneService.VerificaVersioneSoftware(input);

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            return output.VersioneValida;
        }

        /// <summary>
        /// Resets the per-run file paths, points CurrentPath at the temporary folder and detects
        /// the OS version. It then asks AmbienteService to prepare the environment, which also
        /// returns the settings model.
        /// </summary>
        public void PreparazioneAmbienteDiLavoro()
        {
            ConsoleLogger.Issues.Clear();
            AppData.OutpathNormalizza = string.Empty;
            AppData.CCFile = string.Empty;
            AppData.XMLInput = string.Empty;
            AppData.ScriptDLL = string.Empty;
            AppData.TCTLFile = string.Empty;
            AppData.Base64 = string.Empty;
            AppData.Envelope = string.Empty;
            AppData.IdFlusso = string.Empty;
            AppData.CurrentPath = string.Empty;
            AppData.ForzatoFile = string.Empty;
            AppData.LogValFile = string.Empty;

            // The assignment just above sets an empty value and is then replaced here by the
            // temporary folder.
            AppData.CurrentPath = PercorsoFileTemporanei;
            AppData.OS = new VersioneOS();
            PreparazioneAmbienteDiLavoroInput input = new PreparazioneAmbienteDiLavoroInput(AppData.CurrentPath, AppData.Password, AppData.OS);
            PreparazioneAmbienteDiLavoroOutput output = ServiceProvider.AmbienteService.PreparazioneAmbienteDiLavoro(input);

            // Assigned before the blocking check, so even a failed preparation replaces the stored
            // settings.
            ImpostazioniApplicazione = output.ConfigurazioniModel;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Starts one processing run. It clears the per-run file fields, asks the service to create
        /// the run folder, and switches CurrentPath to that folder. Every work file from here on is
        /// built under the returned path.
        /// </summary>
        public string AvvioFlussoDiElaborazione(string percorsoFileTemporanei)
        {
            ConsoleLogger.Issues.Clear();
            // Fields not reset here, such as ReplaceFile, OutputFile, UniEMPath,
            // AggiuntaNamespaceFile and the CC lists, keep values from a previous run until their
            // own step assigns them again.
            AppData.OutpathNormalizza = string.Empty;
            AppData.CCFile = string.Empty;
            AppData.XMLInput = string.Empty;
            AppData.ScriptDLL = string.Empty;
            AppData.TCTLFile = string.Empty;
            AppData.Base64 = string.Empty;
            AppData.Envelope = string.Empty;
            AppData.IdFlusso = string.Empty;
            AppData.ForzatoFile = string.Empty;
            AppData.LogValFile = string.Empty;

            // Temporary value: it is replaced below by the folder the service actually created.
            AppData.CurrentPath = percorsoFileTemporanei;

            var _envTempPath = Path.Combine(ENV_TEMP_FOLDER, ConfigurazioniWorkspace.APPFolder);

            // createFolder is true, so the service is asked to create the processing folder rather
            // than only compute it.
            var input = new AvvioFlussoDiElaborazioneInput(AppData.CurrentPath, AppData.Password,
                                                            createFolder: true,
                                                            AppData.OS);

            var output = ServiceProvider.AmbienteService.AvvioFlussoDiElaborazione(input);

            // IdFlusso and IdLog are stored before the blocking check, so they hold the service's
            // values even when the call fails.
            AppData.CurrentPath = output.PercorsoDiElaborazione;
            AppData.IdFlusso = output.IdFlusso;
            AppData.IdLog = output.IdLog;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            return AppData.CurrentPath;
        }

        /// <summary>
        /// Downloads the extended rule set unless the workspace is in "TEST" with a local rules
        /// root configured. The comparison is case-sensitive, and a null environment name throws.
        /// </summary>
        public void ScaricaControlli()
        {
            ConsoleLogger.Issues.Clear();
            if (!ConfigurazioniWorkspace.Applicazione_AmbienteDiLavoro.Equals("TEST") || string.IsNullOrEmpty(ConfigurazioniWorkspace.ENV_CartellaRadiceControlliDEV))
            {
                // Because APPFolder holds the absolute ENV_WORK_FOLDER, Path.Combine discards
                // ENV_TEMP_FOLDER. The download folder ends up as ENV_WORK_FOLDER plus a new GUID,
                // so each run gets its own folder.
                PercorsoControlli = Path.Combine(ENV_TEMP_FOLDER, ConfigurazioniWorkspace.APPFolder, Guid.NewGuid().ToString());
                var input = new ScaricaControlliDaServizioInput(Path.Combine(PercorsoControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi),
                                                                ConfigurazioniWorkspace.ENV_UrlControlli, AppData.Password);
                var output = ServiceProvider.AmbienteService.ScaricaControlliDaServizio(input);
                // TimeStampControlli is only updated when a download happens; in TEST mode it
                // keeps its earlier value.
                AppData.TimeStampControlli = output.TimeStampControlli;
            }
            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Copies or extracts the rule set into AppData.CurrentPathControlli. Outside TEST mode it
        /// reads from the folder that ScaricaControlli filled, so that step must come first.
        /// </summary>
        public void EstrazioneControlli()
        {
            ConsoleLogger.Issues.Clear();

            var inputPath = string.Empty;
            // This is the exact negation of ScaricaControlli's download condition, so exactly one
            // of the two sources is used.
            var isTest = ConfigurazioniWorkspace.Applicazione_AmbienteDiLavoro.Equals("TEST") && !string.IsNullOrEmpty(ConfigurazioniWorkspace.ENV_CartellaRadiceControlliDEV);
            // In TEST with a local rules root, the rules are read from that folder and
            // PercorsoControlli stays unset.
            if (isTest)
            {
                inputPath = ConfigurazioniWorkspace.ENV_CartellaRadiceControlliDEV;
            }
            else
            {
                inputPath = Path.Combine(PercorsoControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi);
            }

            // The isTest flag is passed so the service can treat a plain local folder differently
            // from downloaded content.
            var input = new EstrazioneControlliDaServizioInput(AppData.CurrentPathControlli, inputPath, isTest);
            var output = ServiceProvider.AmbienteService.EstrazioneControlliDaServizio(input);

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Index file of the UniEmens rule set: extraction folder, then the UniEmens folder name,
        /// then the index file name.
        /// </summary>
        internal string LetturaVFileIndexUniEmens()
        {
            return Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
        }

        /// <summary>
        /// Same as above for the Emens rule set.
        /// </summary>
        internal string LetturaVFileIndexEmens()
        {
            return Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
        }

        /// <summary>
        /// Inspects the input file and records which kinds of sections it contains.
        /// AppData.FlagModel drives nearly every later branch: the Emens flag chooses folders, XSLT
        /// and XSD, and the other flags choose the CC chains.
        /// </summary>
        public FlagModel DeterminazioneFlussoDenunce(string fileXmlInput)
        {
            ConsoleLogger.Issues.Clear();
            var input = new DeterminazioneFlussoDenunceInput(fileXmlInput);
            var output = ServiceProvider.AmbienteService.DeterminazioneFlussoDenunce(input);

            // XMLInput is the file the service reports, which later becomes the source for TCTL,
            // the receipt name and the output prefix.
            AppData.XMLInput = output.FileXML;
            AppData.FlagModel = output.FlussiDenunce;

            // GESTIONE INVIDUALI FALSI!
            if (output.FlussiDenunce != null && !(output.FlussiDenunce.Emens || output.FlussiDenunce.PosAgri || output.FlussiDenunce.PosContributiva || output.FlussiDenunce.PosSportSpet || output.FlussiDenunce.ListaPosPA))
            {
                // With no kind flag set, no CC chain will run. The input file itself becomes the
                // CC file, so later steps that read CCFile still have a file.
                AppData.CCFile = output.FileXML;
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            // May be null when the service returns no flags, in which case later steps that read
            // FlagModel.Emens throw.
            return AppData.FlagModel;
        }

        /// <summary>
        /// Prepares the work folder from the selected rule set and gets back the script object.
        /// AppData.ScriptDLL is then passed into every later XSLT-based step.
        /// </summary>
        public void AnalisiEOttimizzazioneFiles()
        {
            ConsoleLogger.Issues.Clear();
            // Example: CurrentPathControlli "/ctl" with Emens false gives "/ctl/<UniEmens
            // folder>/<XSLT folder>".
            var _percorsoCartellaXslt = Path.Combine(AppData.CurrentPathControlli,
                AppData.FlagModel.Emens ? ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens : ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens,
                ConfigurazioniWorkspace.Applicazione_NomeCartella_XSLT);

            var _percorsoControlliDipendenti = AppData.FlagModel.Emens ?
                                                Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens) :
                                                Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens);

            var _percorsoWorkFolder = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder);

            var input = new AnalisiEOttimizzazioneFilesInput(AppData.CurrentPath,
                                                            _percorsoControlliDipendenti,
                                                            ConfigurazioniWorkspace.NomeFile_XSLT_Employee,
                                                            ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace,
                                                            _percorsoWorkFolder, _percorsoCartellaXslt);
            var output = ServiceProvider.AmbienteService.AnalisiEOttimizzazioneFiles(input);
            // ScriptDLL is typed dynamic at each use, so a missing member on it only fails at run
            // time inside the transform.
            AppData.ScriptDLL = output.ScriptDLL;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
         
        /// <summary>
        /// Runs the input XML through the TCTL stylesheet in the work folder and writes
        /// TCTLResult.xml in CurrentPath. TCTLFile is the input for schema validation, for every CC
        /// chain and for the final copy.
        /// </summary>
        public void TrasformazioneTCTL()
        {
            ConsoleLogger.Issues.Clear();

            string _input = AppData.XMLInput;
            // The stylesheet name is fixed per kind, not read from configuration, so it must
            // already exist in the work folder prepared by AnalisiEOttimizzazioneFiles.
            string _xslt = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, AppData.FlagModel.Emens ? "EMens_TCTL.xslt" : "UNIEMENS_TCTL.xslt");
            string _outpath = Path.Combine(AppData.CurrentPath, "TCTLResult.xml");
            dynamic _scriptDLL = AppData.ScriptDLL;
            TrasformazioneTCTLInput input = new TrasformazioneTCTLInput(_input, _xslt, _outpath, _scriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
            TrasformazioneTCTLOutput output = ServiceProvider.ControlliService.TrasformazioneTCTL(input);

            AppData.TCTLFile = output.OutputTCTLFile;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Does not throw. It returns true only when there are no blocking issues, the validation
        /// result list exists and it is empty. The caller gets the full output to report each
        /// schema error.
        /// </summary>
        public bool ValidazioneSchemaIN(out ValidazioneSchemaINOutput output)
        {
            ConsoleLogger.Issues.Clear();
            var _percorsoFolder = AppData.FlagModel.Emens ? ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens : ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens;
            // The XSD file name is fixed per kind; the folder and XSD subfolder names come from
            // configuration.
            var _percorsoFilesXSD = AppData.FlagModel.Emens ? "EMens.xsd" : "UNIEMensInd.xsd";

            string inputFile = AppData.TCTLFile;
            string schemaXSD = Path.Combine(AppData.CurrentPathControlli, _percorsoFolder, ConfigurazioniWorkspace.Applicazione_NomeCartella_XSD, _percorsoFilesXSD);
            var input = new ValidazioneSchemaINInput(inputFile, schemaXSD);
            output = ServiceProvider.ControlliService.ValidazioneSchemaIN(input);

            //blocco
            return !ConsoleLogger.Issues.ThereAreBlockingIssues && output.EsitoValidazione != null && output.EsitoValidazione.Count == 0;
        }

        /// <summary>
        /// Runs every CC chain whose flag is set, in the fixed order Emens, PosContributiva,
        /// ListaPosPA, PosAgri, PosSportSpet. Each chain assigns AppData.CCFile, so when several
        /// flags are set the later chains replace or build on the earlier result.
        /// </summary>
        public void PrelevamentoCC()
        {
            ConsoleLogger.Issues.Clear();
            var cc = string.Empty;
            if (AppData.FlagModel.Emens)
            {
                PrelevamentoCCEmens();
            }
            if (AppData.FlagModel.PosContributiva)
            {
                PrelevamentoCCPosContributive();
            }
            if (AppData.FlagModel.ListaPosPA)
            {
                PrelevamentoCCPosPA();
            }
            if (AppData.FlagModel.PosAgri)
            {
                PrelevamentoCCPosAgri();
            }
            if (AppData.FlagModel.PosSportSpet)
            {
                PrelevamentoCCPosSportSpet();
            }
        }

        /// <summary>
        /// Three steps in order: extract identifiers from TCTL, read their CC data from the
        /// service, then enrich. Each step needs the field the previous one stored.
        /// </summary>
        public void PrelevamentoCCEmens()
        {
            EstrazioneMatricoleEmens();
            LetturaCCEmens();
            ArricchimentoCCEmens();
        }
        private void EstrazioneMatricoleEmens()
        {
            ConsoleLogger.Issues.Clear();

            var input = new EstrazioneMatricoleEmensInput(AppData.TCTLFile);
            var output = ServiceProvider.CaratteristicheContributiveService.EstrazioneMatricoleEmens(input);

            // Shared with the PosContributive chain, which overwrites this list when both flags
            // are set.
            AppData.matricole = output.Matricole;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        private void LetturaCCEmens()
        {
            ConsoleLogger.Issues.Clear();

            // Uses the rules URL and the stored password for the remote read.
            var input = new LetturaCCEmensInput(AppData.matricole, ConfigurazioniWorkspace.ENV_UrlControlli, AppData.Password);
            var output = ServiceProvider.CaratteristicheContributiveService.LetturaCCEmens(input);

            // listaCCModel is also the list the Emens and PosContributive CSV exports read. When
            // both chains run, both exports see the list from PosContributive, the later chain.
            AppData.listaCCModel = output.CCModel;

            if (output.CCModel.Count == 0)
            {
                // Fallback when no CC data was found. ArricchimentoCCEmens still runs next and
                // assigns CCFile again from its own output.
                AppData.CCFile = AppData.TCTLFile;
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }


        private void ArricchimentoCCEmens()
        {
            ConsoleLogger.Issues.Clear();

            // Enrichment reads TCTLFile, not the current CCFile, so it does not build on an
            // earlier chain's output. Results go under the ZIP folder of the run.
            var input = new ArricchimentoCCEmensInput(Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP), AppData.TCTLFile);
            var output = ServiceProvider.CaratteristicheContributiveService.ArricchimentoEmens(input);

            AppData.CCFile = output.CCFile;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Same three-step shape as the Emens chain, sharing AppData.matricole and
        /// AppData.listaCCModel with it.
        /// </summary>
        public void PrelevamentoCCPosContributive()
        {
            EstrazioneMatricolePosContributive();
            LetturaCCPosContributive();
            ArricchimentoCCPosContributive();
        }
        private void EstrazioneMatricolePosContributive()
        {
            ConsoleLogger.Issues.Clear();

            var input = new EstrazioneMatricolePosContributiveInput(AppData.TCTLFile);
            var output = ServiceProvider.CaratteristicheContributiveService.EstrazioneMatricolePosContributive(input);

            AppData.matricole = output.Matricole;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        private void LetturaCCPosContributive()
        {
            ConsoleLogger.Issues.Clear();

            // The flags XML path is passed only for files without Emens sections; when Emens is
            // also flagged, an empty string is sent instead.
            var input = new LetturaCCPosContributiveInput(AppData.matricole, ConfigurazioniWorkspace.ENV_UrlControlli, AppData.Password,
                                                            AppData.FlagModel.Emens ?
                                                                            string.Empty :
                                                                            Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.Applicazione_NomeCartella_XML, ConfigurazioniWorkspace.NomeFile_XML_Flags));
            var output = ServiceProvider.CaratteristicheContributiveService.LetturaCCPosContributive(input);

            AppData.listaCCModel = output.CCModel;

            if (output.CCModel.Count == 0)
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        private void ArricchimentoCCPosContributive()
        {
            ConsoleLogger.Issues.Clear();

            // Like the Emens enrichment, it reads TCTLFile and replaces CCFile outright.
            var input = new ArricchimentoCCPosContributiveInput(Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP), AppData.TCTLFile);
            var output = ServiceProvider.CaratteristicheContributiveService.ArricchimentoCCPosContributive(input);

            AppData.CCFile = output.CCFile;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Extracts companies through an XSLT with the script object, reads their CC data, then
        /// enriches. The last step does not clear or check issues.
        /// </summary>
        public void PrelevamentoCCPosPA()
        {
            EstrazioneAziendePosPa();
            LetturaCCPosPa();
            ArricchimentoCCPosPa();
        }
        private void EstrazioneAziendePosPa()
        {
            ConsoleLogger.Issues.Clear();

            // Called on AppData with the workspace configuration before any paths are built, so
            // its checks happen first.
            this.AppData.ValidaEstraiAziendeInput(ConfigurazioniWorkspace);

            string _xslt = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_EstraiAziende_UniemensLannovan);
            // Path.Combine with one argument returns it unchanged; this is simply the rules
            // extraction folder.
            string _percorsoControlli = Path.Combine(AppData.CurrentPathControlli);

            dynamic _scriptDLL = AppData.ScriptDLL;

            var input = new EstrazioneAziendePosPaInput(_percorsoControlli, _xslt, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, _scriptDLL, AppData.TCTLFile);
            var output = ServiceProvider.CaratteristicheContributiveService.EstrazioneAziendePosPa(input);

            // AppData.Aziende feeds LetturaCCPosPa and LetturaVerificaTrasmissibilitaPosPa.
            AppData.Aziende = output.Aziende;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        

        /// <summary>
        /// Checks with the service whether the extracted companies can be sent. It throws when the
        /// service reports blocking issues or any Esito other than "0", so a returned value is
        /// always "0".
        /// </summary>
        [Obsolete]
        private string LetturaVerificaTrasmissibilitaPosPa()
        {
            ConsoleLogger.Issues.Clear();

            var input = new LetturaVerificaTrasmissibilitaPosPaInput(AppData.Aziende, 0, 3, ConfigurazioniWorkspace.ENV_UrlControlli, AppData.Password);
            var output = ServiceProvider.CaratteristicheContributiveService.LetturaVerificaTrasmissibilitaPosPa(input);

            // Falls back to TCTLFile only when no earlier step set CCFile; an existing CC file is
            // kept.
            if (String.IsNullOrWhiteSpace(AppData.CCFile))
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
            else
            {
                if(output.Esito != "0")
                {
                    // Logs the error with a null second argument before throwing a fixed message.
                    ConsoleLogger.ScriviLogErrore("presenti errori nella verifica pospa", null);
                    throw new Exception("Presenti errori nella verifica pospa");
                }    
            }

            return output.Esito;
        }

        /// <summary>
        /// Clears no issues, unlike the other reads.
        /// </summary>
        private void LetturaCCPosPa()
        {
            // Lettura del CC da servizio dei controlli caratteristiche aziende-adesioni (PA)
            var input = new LetturaCCPosPaInput(AppData.Aziende, 1, 3, ConfigurazioniWorkspace.ENV_UrlControlli, AppData.Password);
            // Does not clear issues first. Non-blocking issues from EstrazioneAziendePosPa stay in
            // the list, while blocking ones there would already have thrown.
            var output = ServiceProvider.CaratteristicheContributiveService.LetturaCCPosPa(input);

            // Stored separately from listaCCModel, so this chain does not overwrite the Emens or
            // PosContributive list; the PosPa CSV export reads it.
            AppData.listaCCPosPaModel = output.CCModel;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            // Checked only after the blocking test, so a failed read leaves CCFile unchanged.
            // ArricchimentoCCPosPa then assigns CCFile again.
            if(output.CCModel.Count == 0)
            {
                AppData.CCFile = AppData.TCTLFile;
            }
        }

        private void ArricchimentoCCPosPa()
        {
            // Neither clears nor checks the issue list, so this step never throws from issues.
            // Anything it records stays until the next step clears the list.
            var input = new ArricchimentoCCPosPaInput(Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP), AppData.TCTLFile);
            var output = ServiceProvider.CaratteristicheContributiveService.ArricchimentoCCPosPa(input);

            AppData.CCFile = output.CCFile;
        }

        /// <summary>
        /// Extracts a dataset through an XSLT, lets the service complete it with CC data, saves it
        /// to disk and enriches the current CC file from it.
        /// </summary>
        public void PrelevamentoCCPosAgri()
        {
            EstrazioneMatricolePosAgri();
            LetturaCCPosAgri();
            ArricchimentoCCPosAgri();
        }
        private void EstrazioneMatricolePosAgri()
        {
            ConsoleLogger.Issues.Clear();
            // Runs the same input check as the PosPa extraction before the paths are built.
            AppData.ValidaEstraiAziendeInput(ConfigurazioniWorkspace);

            string _xslt = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_EstraiDataSetCIDA);
            // Path of the dataset file in CurrentPath. The extraction receives it here, and
            // ArricchimentoCCPosAgri later writes the updated dataset to the same path.
            AppData.CarContr_DMAG_DS = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_CarContr_DMAG_DS);

            string _percorsoControlli = Path.Combine(AppData.CurrentPathControlli);

            dynamic _scriptDLL = AppData.ScriptDLL;

            var input = new EstrazioneMatricolePosAgriInput(_percorsoControlli, _xslt, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace,
                _scriptDLL, AppData.TCTLFile, AppData.CarContr_DMAG_DS);
            var output = ServiceProvider.CaratteristicheContributiveService.EstrazioneMatricolePosAgri(input);

            AppData.DataSetPosAgri = output.DataSetPosAgri;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        private void LetturaCCPosAgri()
        {
            ConsoleLogger.Issues.Clear();
            var input = new LetturaCCPosAgriInput(AppData.DataSetPosAgri, 0, 3, ConfigurazioniWorkspace.ENV_UrlControlli, AppData.Password);
            var output = ServiceProvider.CaratteristicheContributiveService.LetturaCCPosAgri(input);
            // Both the row list, used by the CSV export, and the dataset returned by the service
            // replace the extracted ones.
            AppData.listaPosAgriModel = output.ListaCCPosAgri;
            AppData.DataSetPosAgri = output.DataSetCCPosAgri;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        private void ArricchimentoCCPosAgri()
        {
            ConsoleLogger.Issues.Clear();

            // Builds on whatever CC file earlier chains produced. Only when none exists, for
            // example when PosAgri is the only flag, does it start from TCTLFile.
            if (String.IsNullOrWhiteSpace(AppData.CCFile))
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            string inCC = AppData.CCFile;
            AppData.PosAgriFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_PosAgri);
            // The dataset from LetturaCCPosAgri is written to disk before the service call,
            // overwriting the file created during extraction. WriteXml throws if DataSetPosAgri is
            // null.
            AppData.DataSetPosAgri.WriteXml(AppData.CarContr_DMAG_DS);

            string xsltArricchimento = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_PosAgriUNIEMens_CC_DMAG);

            // Here the whole rules extraction folder is passed, while the PosSportSpet enrichment
            // passes its UniEmens subfolder.
            string percorsoServerEsterno = Path.Combine(AppData.CurrentPathControlli);

            dynamic _scriptDLL = AppData.ScriptDLL;

            var input = new ArricchimentoCCPosAgriInput(percorsoServerEsterno, xsltArricchimento, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, _scriptDLL, inCC, AppData.PosAgriFile);
            var output = ServiceProvider.CaratteristicheContributiveService.ArricchimentoCCPosAgri(input);
            // The enriched XML becomes the new CCFile, so any later chain or step reads this
            // version.
            AppData.CCFile = output.XmlOutput;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Same shape as the PosAgri chain: extract a dataset, complete it from the service, save
        /// it and enrich the current CC file.
        /// </summary>
        public void PrelevamentoCCPosSportSpet()
        {
            EstrazioneMatricolePosSportSpet();
            LetturaCCPosSportSpet();
            ArricchimentoCCPosSportSpet();
        }
        private void EstrazioneMatricolePosSportSpet()
        {
            ConsoleLogger.Issues.Clear();
            var input = new EstrazioneMatricolePosSportSpetInput(AppData.TCTLFile);
            var output = ServiceProvider.CaratteristicheContributiveService.EstrazioneMatricolePosSportSpet(input);

            // The extraction reads TCTLFile directly, with no XSLT or script object involved.
            AppData.PosSportSpetDataSet = output.PosSportSpetDataSet;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        private void LetturaCCPosSportSpet()
        {
            ConsoleLogger.Issues.Clear();
            var input = new LetturaCCPosSportSpetInput(AppData.PosSportSpetDataSet, 0, 3, ConfigurazioniWorkspace.ENV_UrlControlli, AppData.Password);
            var output = ServiceProvider.CaratteristicheContributiveService.LetturaCCPosSportSpet(input);
            AppData.listaPosSportSpetModel = output.ListaCCPosSportSpet;
            // The returned dataset replaces the extracted one and is the one saved before
            // enrichment.
            AppData.PosSportSpetDataSet = output.DataSetCCPosSportSpet;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        private void ArricchimentoCCPosSportSpet()
        {
            ConsoleLogger.Issues.Clear();

            // Same fallback as PosAgri: chain on an existing CC file, otherwise start from
            // TCTLFile.
            if (String.IsNullOrWhiteSpace(AppData.CCFile))
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            string inCC = AppData.CCFile;

            AppData.CarContr_PosSportSpet = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_CarContr_PosSportSpet);
            AppData.PosSportSpetFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_PosSportSpet);
            // The dataset is written to the CarContr_PosSportSpet path, while PosSportSpetFile is
            // the path the service receives for its result.
            AppData.PosSportSpetDataSet.WriteXml(AppData.CarContr_PosSportSpet);

            string xsltArricchimento = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_PosSportSpetUNIEMENS_CC_Enpals);

            string percorsoServerEsterno = Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens);

            dynamic _scriptDLL = AppData.ScriptDLL;

            var input = new ArricchimentoCCPosSportSpetInput(percorsoServerEsterno, xsltArricchimento, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, _scriptDLL, inCC, AppData.PosSportSpetFile);
            var output = ServiceProvider.CaratteristicheContributiveService.ArricchimentoCCPosSportSpet(input);
            AppData.CCFile = output.XmlOutput;
            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Writes one CSV per set flag into CurrentPath with fixed names.
        /// SalvaFilesInCartellaOutput later copies every *.csv found there. Issues are cleared once
        /// here; the exports below do not clear them again.
        /// </summary>
        internal void EsportazioneCsvCC()
        {
            ConsoleLogger.Issues.Clear();

            if (AppData.FlagModel.Emens)
            {
                EsportazioneCsvCCEmens(Path.Combine(AppData.CurrentPath, "CCEmens.csv"));
            }

            if (AppData.FlagModel.PosContributiva)
            {
                EsportazioneCsvCCPosContributive(Path.Combine(AppData.CurrentPath, "CCPosContributive.csv"));
            }

            if (AppData.FlagModel.ListaPosPA)
            {
                EsportazioneCsvCCPosPa(Path.Combine(AppData.CurrentPath, "CCPosPA.csv"));
            }

            if (AppData.FlagModel.PosAgri)
            {
                EsportazioneCsvCCPosAgri(Path.Combine(AppData.CurrentPath, "CCPosAgri.csv"));
            }

            if (AppData.FlagModel.PosSportSpet)
            {
                EsportazioneCsvCCPosSportSpet(Path.Combine(AppData.CurrentPath, "CCPosSportSpet.csv"));
            }
        }
        private void EsportazioneCsvCCEmens(string file)
        {
            // The helpers below all follow this pattern: add ".csv" if the name lacks it, export
            // the chain's list, then check issues.
            var output = new EsportazioneCsvCCEmensOutput();

            if (!String.IsNullOrEmpty(file))
            {
                // Uses Contains, not EndsWith: "a.csv.bak" is left as it is, and "a" becomes
                // "a.csv". The fixed names passed by EsportazioneCsvCC already contain ".csv".
                if (!file.Contains(".csv"))
                {
                    file = $"{file}.csv";
                }

                // Exports AppData.listaCCModel, which holds the PosContributive list instead when
                // that chain also ran.
                var input = new EsportazioneCsvCCEmensInput(AppData.listaCCModel, file);
                ServiceProvider.CaratteristicheContributiveService.EsportazioneCsvCCEmens(input);
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        private void EsportazioneCsvCCPosContributive(string file)
        {
            var output = new EsportazioneCsvCCPosContributiveOutput();

            if (!String.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file = $"{file}.csv";
                }

                // Same list field as the Emens export.
                var input = new EsportazioneCsvCCPosContributiveInput(AppData.listaCCModel, file);
                ServiceProvider.CaratteristicheContributiveService.EsportazioneCsvCCPosContributive(input);
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        private void EsportazioneCsvCCPosPa(string file)
        {
            var output = new EsportazioneCsvCCPosPaOutput();

            if (!String.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file = $"{file}.csv";
                }

                // Reads the separate PosPa list, so this export is not affected by the other
                // chains.
                var input = new EsportazioneCsvCCPosPaInput(AppData.listaCCPosPaModel, file);
                ServiceProvider.CaratteristicheContributiveService.EsportazioneCsvCCPosPa(input);
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        private void EsportazioneCsvCCPosAgri(string file)
        {
            var output = new EsportazioneCsvCCPosAgriOutput();

            if (!String.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file = $"{file}.csv";
                }

                // This input takes the file first and the list second, the reverse of the Emens
                // and PosContributive inputs.
                var input = new EsportazioneCsvCCPosAgriInput(file, AppData.listaPosAgriModel);
                ServiceProvider.CaratteristicheContributiveService.EsportazioneCsvCCPosAgri(input);
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }
        private void EsportazioneCsvCCPosSportSpet(string file)
        {
            var output = new EsportazioneCsvCCPosSportSpetOutput();

            if (!String.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file = $"{file}.csv";
                }

                var input = new EsportazioneCsvCCPosSportSpetInput(file, AppData.listaPosSportSpetModel);
                ServiceProvider.CaratteristicheContributiveService.EsportazioneCsvCCPosSportSpet(input);
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Runs the extended checks on the final CC file and requires a log file as output.
        /// LetturaErroriSemantici, SalvaExcelPDFErrori and the error exports read that log.
        /// </summary>
        public string VerificaControlliEstesi()
        {
            ConsoleLogger.Issues.Clear();

            var _inCC = AppData.CCFile;
            var _runtimeNamespace = ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace;
            // The compiled library is always taken from the UniEmens rule set's DIST folder, even
            // for Emens input; only the stylesheet and index follow the Emens flag.
            var _storeDLL = Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.Applicazione_NomeCartella_DIST, ConfigurazioniWorkspace.NomeFile_DLL_EmployeeDLL);
            dynamic _scriptDLL = AppData.ScriptDLL;

            var _logValFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_LogVal);
            var _xslTransformazioniDipendenti = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, AppData.FlagModel.Emens ? "EMens.xslt" : "UNIEMENS.xslt");

            var _percorsoIndex = Path.Combine(AppData.CurrentPathControlli,
                                          AppData.FlagModel.Emens ? ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens : ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens,
                                          ConfigurazioniWorkspace.NomeFile_XML_Index);

            var _percorsoServerEsterno = Path.Combine(AppData.CurrentPathControlli);

            var input = new VerificaControlliEstesiInput(_inCC, _logValFile, _storeDLL, _runtimeNamespace,
                                                        _scriptDLL, _xslTransformazioniDipendenti, _percorsoIndex, _percorsoServerEsterno);
            var output = ServiceProvider.ControlliService.VerificaControlliEstesi(input);

            AppData.LogValFile = output.LogValFile;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            // A run without blocking issues that still produced no log path is treated as a
            // failure.
            if (String.IsNullOrWhiteSpace(AppData.LogValFile))
            {
                throw new Exception("Il file di log errori non è stato prodotto");
            }

            return AppData.LogValFile;
        }

        /// <summary>
        /// Throws on blocking issues, so the first term of the return is always true when reached.
        /// The result is true when the service reports success and gives a list, even an empty one.
        /// </summary>
        internal bool LetturaErroriSemantici(out LetturaErroriSemanticiOutput output)
        {
            ConsoleLogger.Issues.Clear();
            var input = new LetturaErroriSemanticiInput(AppData.LogValFile);
            output = ServiceProvider.ControlliService.LetturaErroriSemantici(input);

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            return !ConsoleLogger.Issues.ThereAreBlockingIssues && output.OperazioneEseguita && output.ListaErrori != null;
        }

        /// <summary>
        /// Asks the service to produce a forced copy of the CC file in the ZIP folder. The return
        /// value tells whether a path came back.
        /// </summary>
        public bool ForzaturaErroriSemantici()
        {
            ConsoleLogger.Issues.Clear();
            var _percorsoCartellaZip = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP);
            var _cCFile = AppData.CCFile;

            var input = new ForzaturaErroriSemanticiInput(_percorsoCartellaZip, _cCFile);
            var output = ServiceProvider.ControlliService.ForzaturaErroriSemantici(input);
            
            // A non-empty ForzatoFile takes priority over CCFile in EsecuzioneReplace and
            // AggiuntaContatori, and is copied out when the file exists.
            AppData.ForzatoFile = output.FileForzato;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }

            return !string.IsNullOrWhiteSpace(AppData.ForzatoFile);
        }

        public void EsecuzioneReplace()
        {
            ConsoleLogger.Issues.Clear();
            //XML input: Se il .forzato esiste nella cartella work lo deve usare, altrimenti il .CC:
            var _xMLInput = string.IsNullOrEmpty(AppData.ForzatoFile) ? AppData.CCFile : AppData.ForzatoFile;

            var _xslt = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_Replace);
            var _outpath = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_Replace);

            dynamic _scriptDLL = AppData.ScriptDLL;

            var input = new EsecuzioneReplaceInput(_xMLInput, _xslt, _outpath, _scriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
            var output = ServiceProvider.RicevutaService.EsecuzioneReplace(input);
            // ReplaceFile is the input for GenerazioneEnvelope. It is not reset between runs, so
            // this step must run before the envelope is built.
            AppData.ReplaceFile = output.ReplaceFile.Percorso;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Builds the envelope Ricevuta.xml in the ZIP folder from the replace output, using the
        /// kind-specific stylesheet and index. ValidazioneEnvelope, ArricchimentoRicevuta,
        /// CodificaRicevuta and the output copy all read AppData.Envelope.
        /// </summary>
        public void GenerazioneEnvelope()
        {
            ConsoleLogger.Issues.Clear();
            string _xslt;
            string _xMLIndex;
            if (AppData.FlagModel.Emens)
            {
                _xslt = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "EmensEnvelope.xslt");
                _xMLIndex = Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
            }
            else
            {
                _xslt = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "UniemensEnvelope.xslt");
                _xMLIndex = Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
            }

            var _outFolder = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP);
            var _outpath = Path.Combine(_outFolder, "Ricevuta.xml");

            // The ZIP folder is created here if needed, since the transform writes into it.
            if (!Directory.Exists(_outFolder))
            {
                Directory.CreateDirectory(_outFolder);
            }

            var input = new GenerazioneEnvelopeInput(AppData.ReplaceFile, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, AppData.ScriptDLL, _xslt, _xMLIndex, _outpath);
            var output = ServiceProvider.RicevutaService.GenerazioneEnvelope(input);
            AppData.Envelope = output.Envelope.Percorso;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Validates the envelope against the kind's envelope XSD. Failure is reported only through
        /// blocking issues, not through a return value.
        /// </summary>
        public void ValidazioneEnvelope()
        {
            ConsoleLogger.Issues.Clear();
            string _xSD;
            if (AppData.FlagModel.Emens)
            {
                _xSD = Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens, ConfigurazioniWorkspace.Applicazione_NomeCartella_XSD, ConfigurazioniWorkspace.NomeFile_XSD_EnvelopeEmens);
            }
            else
            {
                _xSD = Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.Applicazione_NomeCartella_XSD, ConfigurazioniWorkspace.NomeFile_XSD_EnvelopeUniemens);
            }

            var input = new ValidazioneEnvelopeInput(AppData.Envelope, _xSD);

            ServiceProvider.RicevutaService.ValidazioneEnvelope(input);

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Applies the counters stylesheet to the forced or CC file and writes the result to the
        /// configured output name. Normalizzazione reads AppData.OutputFile next.
        /// </summary>
        public void AggiuntaContatori()
        {
            ConsoleLogger.Issues.Clear();
            string _percorsoIndex;
            if (AppData.FlagModel.Emens)
            {
                _percorsoIndex = Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
            }
            else
            {
                _percorsoIndex = Path.Combine(AppData.CurrentPathControlli, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
            }

            //XML input: Se il .forzato esiste nella cartella work lo deve usare, altrimenti il .CC:
            var _input = string.IsNullOrEmpty(AppData.ForzatoFile) ? AppData.CCFile : AppData.ForzatoFile;

            //XSLT con i contatori:
            // 1 - Emens:
            // 2 - UniEmens:
            var _xslt = AppData.FlagModel.Emens ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_EmensOutput) :
                                                Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_UniEmensOutput);

            //Path Output file
            var _outpath = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_Output);

            // The script object here is still the one from AnalisiEOttimizzazioneFiles, because
            // Normalizzazione replaces it only later.
            dynamic _scriptDLL = AppData.ScriptDLL;

            var input = new AggiuntaContatoriInput(_input, _xslt, _outpath, _scriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, _percorsoIndex);
            var output = ServiceProvider.RicevutaService.AggiuntaContatori(input);
            AppData.OutputFile = output.OutputFile.Percorso;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Normalizes the counters output with the kind-specific stylesheet, writing under the ZIP
        /// folder. ValidazioneSchemaOUT and AggiuntaNamespaces read AppData.OutpathNormalizza.
        /// </summary>
        public void Normalizzazione()
        {
            ConsoleLogger.Issues.Clear();
            var _xslt = AppData.FlagModel.Emens ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "NormalizzaEMens.xslt") :
                Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "NormalizzaUniemensIndividuale.xslt");
            
            var _xMLInput = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP, ConfigurazioniWorkspace.NomeFile_XML_NormalizzaIn);

            var _percorsoServerEsterno = Path.Combine(AppData.CurrentPathControlli);
            // For Emens, the script object is replaced with a new FenviRio and stored back.
            // Every later transform, including the log report, uses the replacement.
            var _embeddedScript = AppData.FlagModel.Emens ? new FenviRio(_percorsoServerEsterno, ConsoleLogger) : AppData.ScriptDLL;
            AppData.ScriptDLL = _embeddedScript;
            dynamic _scriptDLL = _embeddedScript;

            var input = new NormalizzazioneInput(AppData.OutputFile, _xslt, _xMLInput, _scriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
            var output = ServiceProvider.RicevutaService.Normalizzazione(input);

            // A blank result path leaves OutpathNormalizza unchanged; after
            // AvvioFlussoDiElaborazione that is an empty string.
            if (!string.IsNullOrWhiteSpace(output.OutpathNormalizza.Percorso))
            {
                AppData.OutpathNormalizza = output.OutpathNormalizza.Percorso;
            }

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Same contract as ValidazioneSchemaIN, applied to the normalized file. Emens reuses
        /// EMens.xsd, while UniEmens switches to UniemensOUT.xsd.
        /// </summary>
        public bool ValidazioneSchemaOUT(out ValidazioneSchemaOUTOutput output)
        {
            ConsoleLogger.Issues.Clear();
            //XSD path:
            var _percorsoFolder = AppData.FlagModel.Emens ? ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens : ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens;
            var _percorsoFilesXSD = AppData.FlagModel.Emens ? "EMens.xsd" : "UniemensOUT.xsd";

            string inputFile = AppData.OutpathNormalizza;
            string schemaXSD = Path.Combine(AppData.CurrentPathControlli, _percorsoFolder, ConfigurazioniWorkspace.Applicazione_NomeCartella_XSD, _percorsoFilesXSD);
            var input = new ValidazioneSchemaOUTInput(inputFile, schemaXSD);
            output = ServiceProvider.RicevutaService.ValidazioneSchemaOUT(input);

            //blocco
            return !ConsoleLogger.Issues.ThereAreBlockingIssues && output.EsitoValidazione != null && output.EsitoValidazione.Count == 0;
        }

        /// <summary>
        /// Adds namespaces to the normalized file. The output goes to the same path
        /// AggiuntaContatori wrote, overwriting the counters file after Normalizzazione has already
        /// read it.
        /// </summary>
        public void AggiuntaNamespaces()
        {
            ConsoleLogger.Issues.Clear();
            string _xMLInput = AppData.OutpathNormalizza;

            var _xslt = AppData.FlagModel.Emens ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_AggiuntaNamespaceEmens) :
                Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_AggiuntaNamespaceUniEmens);

            var _outpath = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_Output);

            dynamic _scriptDLL = AppData.ScriptDLL;

            var input = new AggiuntaNamespacesInput(_xMLInput, _xslt, _outpath, _scriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
            var output = ServiceProvider.RicevutaService.AggiuntaNamespaces(input);
            // AggiuntaNamespaceFile is what CompressioneFileElaborato compresses.
            AppData.AggiuntaNamespaceFile = output.AggiuntaNamespaceFile;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Compresses the namespaced file and keeps the result as Base64 text in memory for
        /// ArricchimentoRicevuta.
        /// </summary>
        public void CompressioneFileElaborato()
        {
            ConsoleLogger.Issues.Clear();
            var input = new CompressioneFileElaboratoInput(AppData.CurrentPath, AppData.AggiuntaNamespaceFile);
            var output = ServiceProvider.RicevutaService.CompressioneFileElaborato(input);

            AppData.Base64 = output.Base64;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Inserts the Base64 payload into the envelope file, which CodificaRicevuta then reads.
        /// </summary>
        public void ArricchimentoRicevuta()
        {
            ConsoleLogger.Issues.Clear();
            var input = new ArricchimentoRicevutaInput(AppData.Envelope, AppData.Base64);
            ServiceProvider.RicevutaService.ArricchimentoRicevuta(input);

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Encodes the input and envelope into a receipt file in CurrentPath. It throws when issues
        /// block or no path comes back, so a returned path is never blank.
        /// </summary>
        public string CodificaRicevuta()
        {
            ConsoleLogger.Issues.Clear();
            // "V2-" plus local time with hyphens instead of colons, which Windows file names do
            // not allow. The name is then a hyphen, the input file name without extension, and
            // ".UniEM".
            var prefisso = $"V2-{DateTime.Now:yyyy-MM-ddTHH-mm-ss}";
            var nomeInput = Path.GetFileNameWithoutExtension(AppData.XMLInput);
            var fileUniEM = Path.Combine(AppData.CurrentPath, $"{prefisso}-{nomeInput}.UniEM");

            var input = new CodificaRicevutaInput(AppData.XMLInput, AppData.Envelope, fileUniEM, AppData.Password);
            var output = ServiceProvider.RicevutaService.CodificaRicevuta(input);

            AppData.UniEMPath = output.UniEMPath;

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
            if (String.IsNullOrWhiteSpace(AppData.UniEMPath))
            {
                throw new Exception("Non è stato possibile generare il file ricevuta.");
            }

            return AppData.UniEMPath;
        }

        /// <summary>
        /// Does not clear issues first. Non-blocking issues from CodificaRicevuta stay, and
        /// blocking ones there would already have thrown.
        /// </summary>
        public void SalvataggioRicevuta()
        {
            var input = new SalvaRicevutaInput(AppData.UniEMPath, AppData.CurrentPath);
            ServiceProvider.RicevutaService.SalvataggioRicevuta(input);

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {   
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
        }

        /// <summary>
        /// Renders the log report HTML to TrasformazioneLogDistinta.html in CurrentPath and returns
        /// what the service gives back. SalvaFilesInCartellaOutput copies that file, so this must
        /// run first. For Emens input the script object is the one installed by Normalizzazione.
        /// </summary>
        public string VisualizzaLogDistinta()
        {
            dynamic htmlStr = ServiceProvider.RicevutaService.VisualizzaLogDistinta(
                AppData.XMLInput,
                Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "LogDistinta.xslt"),
                AppData.ScriptDLL,
                Path.Combine(AppData.CurrentPath, "TrasformazioneLogDistinta.html"),
                ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);

            //blocco
            if (ConsoleLogger.Issues.ThereAreBlockingIssues)
            {
                throw new Exception(DeterminaMessaggioIssue(ConsoleLogger.Issues));
            }
            return htmlStr;
        }

        internal void SalvaFilesInCartellaOutput(string percorsoOutput)
        {
            // Prefix for copied files: input name without extension. For example, with input
            // "den.xml", "CCEmens.csv" is copied as "den_CCEmens.csv".
            var prefissoFile = Path.GetFileNameWithoutExtension(AppData.XMLInput);

            // Without an output folder the outputs go beside the input, which is not copied onto itself.
            if (Path.GetFullPath(Path.Combine(percorsoOutput, Path.GetFileName(AppData.XMLInput))) != Path.GetFullPath(AppData.XMLInput))
                File.Copy(AppData.XMLInput, Path.Combine(percorsoOutput, Path.GetFileName(AppData.XMLInput)), true);
            // Every CSV in the run folder is copied, not only those written by EsportazioneCsvCC
            // in this run.
            Directory.GetFiles(AppData.CurrentPath, "*.csv").ToList().ForEach(csv => { File.Copy(csv, Path.Combine(percorsoOutput, $"{prefissoFile}_{Path.GetFileName(csv)}"), true); });
            // File.Copy throws when a source file is missing. The log report, envelope, TCTL, CC
            // and receipt files must all exist, and percorsoOutput must already exist.
            File.Copy(Path.Combine(AppData.CurrentPath, "TrasformazioneLogDistinta.html"), Path.Combine(percorsoOutput, $"{prefissoFile}_{"LogDistinta.html"}"), true);
            File.Copy(AppData.Envelope, Path.Combine(percorsoOutput, $"{prefissoFile}_{Path.GetFileName(AppData.Envelope)}"), true);
            File.Copy(AppData.TCTLFile, Path.Combine(percorsoOutput, $"{prefissoFile}_{Path.GetFileName(AppData.TCTLFile)}"), true);
            File.Copy(AppData.CCFile, Path.Combine(percorsoOutput, $"{prefissoFile}_{Path.GetFileName(AppData.CCFile)}"), true);

            // File.Exists returns false for an empty path, so an unset ForzatoFile is skipped
            // without error.
            if (File.Exists(AppData.ForzatoFile))
                File.Copy(AppData.ForzatoFile, Path.Combine(percorsoOutput, $"{prefissoFile}_{Path.GetFileName(AppData.ForzatoFile)}"), true);

            // The receipt keeps its own name, which already contains the input name, so it gets no
            // prefix.
            File.Copy(AppData.UniEMPath, Path.Combine(percorsoOutput, Path.GetFileName(AppData.UniEMPath)), true);
        }

        /// <summary>
        /// Produces the spreadsheet and the PDF of errors named after the input, for example
        /// "den_Errori.xlsx", only when the checks log file exists.
        /// </summary>
        internal void SalvaExcelPDFErrori(string path)
        {
            if (File.Exists(AppData.LogValFile))
            {
                var inputFileName = Path.GetFileNameWithoutExtension(AppData.XMLInput);
                SalvaExcelErrori(AppData.LogValFile, inputFileName, path);
                SalvaPDFErrori(AppData.LogValFile, inputFileName, path);
            }
        }
        private void SalvaExcelErrori(string logVal, string inputFileName, string path)
        {
            // The edited copy sits beside the log. Once created it is reused, so a later call
            // reads the earlier edit instead of the current log.
            var logValEdit = $"{(Path.GetDirectoryName(logVal))}{Path.DirectorySeparatorChar}LogValEdit.xml";
            var pathFileExcel = $"{path}{Path.DirectorySeparatorChar}{inputFileName}_Errori.xlsx";
            // These element names get no column and are skipped when cells are filled.
            List<string> colonneEscluse = new() { "BRMP", "BRCIG"};

            XDocument doc = null;
            try
            {
                if (File.Exists(logValEdit))
                {
                    doc = XDocument.Load(logValEdit);
                }
                else
                {
                    doc = XDocument.Load(logVal);
                    // Renames elements and cleans messages in memory, then saves the result as
                    // LogValEdit.xml; the edited document is what fills the sheet.
                    CreaLogValEdit(ref doc, logValEdit);
                }
                using (var workbook = new XLWorkbook())
                {
                    int r = 1; // base 1
                    List<string> attributiErroreDistinti = new List<string>();
                    // First() throws when the log has no Inizio or Fine element; these values fill
                    // the first and last column of every row.
                    var dataInizio = doc.Descendants("Inizio").First().Value;
                    var dataFine = doc.Descendants("Fine").First().Value;
                    var worksheet = workbook.Worksheets.Add("Erroricontrolli");
                    worksheet.Cell(1, 1).Value = "Inizio";
                    // Column 2 is never written, so it stays empty in every row.
                    worksheet.Cell(1, 3).Value = "Gravità";
                    worksheet.Cell(1, 4).Value = "Contesto";

                    // Column names are the distinct child element names of all Errore elements, in
                    // first-seen order, excluding the skipped names. With names A, B, C they take
                    // columns 5, 6 and 7.
                    attributiErroreDistinti.AddRange(doc.Descendants("Errore").SelectMany(x => x.Elements().Where(a =>
                                                                                                            !colonneEscluse.Contains(a.Name.ToString())
                                                                                                            ).Select(y => y.Name.ToString())).Distinct());
                    for (int i = 0; i < attributiErroreDistinti.Count; i++)
                    {
                        worksheet.Cell(1, 5 + i).Value = attributiErroreDistinti[i];
                    }

                    // Last header column plus one. In the example above, column 7 gives column 8
                    // for "Fine"; with no error elements, column 4 gives 5.
                    var lastColumn = worksheet.LastCellUsed().Address.ColumnNumber + 1;

                    for (int c = 1; c <= lastColumn; c++)
                    {
                        worksheet.Cell(1, c).Style.Fill.BackgroundColor = XLColor.FromHtml("#005980");
                    }

                    worksheet.Cell(1, lastColumn).Value = "Fine";
                    // r is still 1 here, so this borders the header cell.
                    worksheet.Cell(r, lastColumn).Style.Border.RightBorder = XLBorderStyleValues.Medium;
                    worksheet.Cell(1, lastColumn).Style.Border.RightBorderColor = XLColor.Black;
                    worksheet.Row(1).Style.Font.Bold = true;
                    worksheet.Row(1).Style.Font.FontColor = XLColor.White;
                    foreach (var err in doc.Descendants("Errore"))
                    {
                        r++;
                        worksheet.Cell(r, 1).Value = dataInizio;
                        // Attribute(...) returns null for a missing attribute, so an Errore
                        // without gravita or contesto throws here.
                        worksheet.Cell(r, 3).Value = err.Attribute("gravita").Value;
                        worksheet.Cell(r, 4).Value = err.Attribute("contesto").Value;
                        worksheet.Cell(r, lastColumn).Value = dataFine;
                        // Impostazione del formato per le colonne di inizio e fine
                        worksheet.Cell(r, 1).Style.DateFormat.Format = "dd/MM/yyyy hh:mm:ss";
                        worksheet.Cell(r, lastColumn).Style.DateFormat.Format = "dd/MM/yyyy hh:mm:ss";

                        foreach (var att in err.Elements())
                        {
                            if (colonneEscluse.Contains(att.Name.ToString()))
                            {
                                continue;
                            }
                            // Position in the distinct list plus 5, matching the header layout. If
                            // one Errore repeats a name, the later value overwrites the same cell.
                            int idx = attributiErroreDistinti.IndexOf(att.Name.ToString()) + 5;
                            if (att.Name.ToString() == "AnnoMeseDenuncia")
                            {
                                worksheet.Cell(r, idx).Style.DateFormat.Format = "yyyy-MM";
                            }
                            worksheet.Cell(r, idx).Value = att.Value;
                        }

                        for (int c = 1; c <= lastColumn; c++)
                        {
                            worksheet.Cell(r, c).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                            // Row 1 is the header, so data rows 3, 5, 7 and so on are shaded,
                            // while rows 2, 4 and so on stay plain.
                            if (r % 2 != 0)
                            {
                                worksheet.Cell(r, c).Style.Fill.BackgroundColor = XLColor.FromHtml("#88bedd");
                                worksheet.Cell(r, c).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                                worksheet.Cell(r, c).Style.Border.OutsideBorderColor = XLColor.LightGray;
                            }
                        }
                        worksheet.Cell(r, lastColumn).Style.Border.RightBorder = XLBorderStyleValues.Medium;
                        worksheet.Cell(r, lastColumn).Style.Border.RightBorderColor = XLColor.Black;
                    }

                    // r is now the last data row, or the header when there were no errors, and
                    // gets the closing bottom border.
                    for (int c = 1; c <= lastColumn; c++)
                    {
                        worksheet.Cell(r, c).Style.Border.BottomBorder = XLBorderStyleValues.Medium;
                        worksheet.Cell(r, c).Style.Border.BottomBorderColor = XLColor.Black;
                    }

                    // The filter covers every used cell, header included.
                    worksheet.RangeUsed().SetAutoFilter();
                    worksheet.Columns().AdjustToContents();

                    // Salva il file Excel
                    workbook.SaveAs(pathFileExcel);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void SalvaPDFErrori(string logVal, string inputFileName, string path)
        {
            var pathFilePDF = $"{path}{Path.DirectorySeparatorChar}{inputFileName}_Errori.pdf";
            try
            {
                XDocument doc = XDocument.Load(logVal);
                // The PDF is built from the original log, not from the edited copy the spreadsheet
                // uses.
                new PDFHelper(inputFileName, doc).GeneratePdf(pathFilePDF);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void CreaLogValEdit(ref XDocument doc, string logValEdit)
        {
            // Matches runs of characters outside letters, digits, underscore, hyphen and dot; each
            // run is replaced by a single hyphen.
            Regex rgx = new Regex("[^0-9a-zA-Z_\\-.]+");
            foreach (var n in doc.Descendants("chiave"))
            {
                // Each chiave element is renamed after its valore attribute, with "Stringa CA"
                // shortened to "CA". Spaces and apostrophes become underscores first, so "Codice
                // fiscale" becomes "Codice_fiscale" and "Anno/Mese" becomes "Anno-Mese". A name
                // that still starts with a digit or hyphen is not a valid XML name and the rename
                // throws.
                n.Name = n.Attribute("valore").Value == "Stringa CA" ? "CA" : rgx.Replace(n.Attribute("valore").Value.Replace(" ", "_").Replace("'","_"), "-");
                n.Attribute("valore").Remove();
            }
            foreach (var n in doc.Descendants("arg"))
            {
                // Same cleanup after removing accents, with a "DatoErrato_" prefix that always
                // makes the name start with a letter.
                n.Name = "DatoErrato_" + rgx.Replace(RimuoviAccenti(n.Attribute("DatoErrato").Value).Replace(" ", "_").Replace("'","_"), "-");
                // Empty or whitespace values become "(assente)", so those cells are never blank in
                // the sheet.
                n.Value = string.IsNullOrWhiteSpace(n.Value) ? "(assente)" : n.Value;
                n.Attribute("DatoErrato").Remove();
            }
            //Pulizia msg errore da caratteri da errori in codifica del file xml 
            //(ESEMPIO la A accentata è codificata in Ã, la O accentata è codificata in Ã“ (Ã seguito da un carattere non stampabile) 
            foreach (var n in doc.Descendants("Msg"))
            {
                n.Value = Regex.Replace(n.Value.Replace('Ã', 'à'), @"\s+", " ");
            }
            doc.Save(logValEdit);
        }
        private static string RimuoviAccenti(string input)
        {
            // FormD splits accented letters into a base letter and combining marks. For example,
            // "Attività" becomes "Attivita" once the marks are removed below.
            string normalizedString = Regex.Replace(input.Replace('Ã', 'à'), @"\s+", " ").Normalize(System.Text.NormalizationForm.FormD);
            // \p{M} matches any Unicode mark, such as the combining accents produced above.
            Regex regex = new Regex(@"\p{M}");
            return regex.Replace(normalizedString, "");
        }

        public bool SalvaLogDB(string percorsoOutput)
        {
            try
            {
                // The file is named "Log-" plus local time, to the second, plus ".db".
                var filePath = Path.Combine(percorsoOutput, $"Log-{DateTime.Now:yyyy-MM-ddTHH-mm-ss}.db");
                // Copies without overwrite. A second call in the same second finds the file
                // present and throws; every failure is turned into false.
                File.Copy(PercorsoLogDB, filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void ChiudiConnessioni()
        {
            // Delegates to Root, which Inizializza configured with the logger and paths.
            Root.Close();
        }
        /// <summary>
        /// Removes only the GUID download folder, not AppData.CurrentPathControlli, where the rules
        /// were extracted. Any failure returns false.
        /// </summary>
        public bool EliminaControlli()
        {
            try
            {
                // When the download was skipped, PercorsoControlli is null, the delete throws, and
                // the method returns false.
                Directory.Delete(PercorsoControlli, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the message of the first issue with LivelloLog Error, or an empty string when there
        /// is none. An exception built from it can therefore carry an empty message.
        /// </summary>
        private string DeterminaMessaggioIssue(IssueList issueList)
        {
            string _msgIssue = string.Empty;

            // Whether an issue counts as blocking is decided by IssueList, not here. A blocking
            // issue whose level is not Error therefore produces the empty message.
            if (issueList.Count() > 0)
            {
                if (issueList.Any(x => x.LivelloLog == (int)LIVELLO_LOG.Error))
                {
                    _msgIssue = issueList.FirstOrDefault(x => x.LivelloLog == (int)LIVELLO_LOG.Error)?.Messaggio;
                }
            }

            return _msgIssue;
        }
    }
}
