/*
 * Runs a receipt-building pipeline for a contribution file as a series of separate HTTP actions
 * that share state through AppData. Each action reads file paths left there by earlier actions and
 * writes its own result path back. EsecuzioneReplace feeds GenerazioneEnvelope, whose envelope is
 * validated, later enriched with the Base64 text from CompressioneFileElaborato, and finally
 * encoded into a .UniEM file that SalvataggioRicevuta copies. AggiuntaContatori feeds
 * Normalizzazione, whose output is read by the schema check, the extended-error step and the
 * namespace step. FlagModel.Emens chooses between the Emens and Uniemens stylesheets, schemas and
 * index folders, and most paths are built under AppData.CurrentPath from configured folder and
 * file names.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.FENVIRIO;
using LANDERIO.Validatore.Services.RicevutaService.IO;
using LANDERIO.Validatore.WebApi.Model;
using Microsoft.AspNetCore.Mvc;

namespace LANDERIO.Validatore.WebApi.Controllers
{
    /// <summary>
    /// Controller per la gestione della ricevuta
    /// </summary>
    [Produces("application/json")]
    [Route("api/[controller]")]
    public class RicevutaController : BaseApiController
    {
        /// <summary>
        /// Costruttore di RicevutaController 
        /// </summary>
        /// <param name="appData"></param>
        /// <param name="configurazioniWorkspace"></param>
        /// <param name="logger"></param>
        public RicevutaController(AppData appData, ConfigurazioniWorkspace configurazioniWorkspace, Common.Logging.ILogger logger) : base(appData, configurazioniWorkspace, logger)
        {
        }

        /// <summary>
        /// Esegue la search and replace
        /// </summary>     
        [HttpGet("[action]")]
        public ResponseModel EsecuzioneReplace()
        {
            // A non-empty ForzatoFile takes priority over CCFile. AggiuntaContatori applies the
            // same rule, so both steps transform the same source document.
            string xmlInput = string.IsNullOrEmpty(AppData.ForzatoFile) ? AppData.CCFile : AppData.ForzatoFile;
            // The replace stylesheet sits inside the work folder, while the replace XML sits
            // directly under CurrentPath.
            string xsltInput = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_Replace);
            string xmlReplace = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_Replace);
            var dll = AppData.ScriptDLL;

            // The script DLL object and the configured runtime namespace are handed to the service
            // together, as in the other transformation steps of this controller.
            var esecuzioneReplaceInput = new EsecuzioneReplaceInput(xmlInput, xsltInput, xmlReplace, dll, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
            var esecuzioneReplaceOutput = ServiceProvider.RicevutaService.EsecuzioneReplace(esecuzioneReplaceInput);

            // GenerazioneEnvelope reads this path as its input, so EsecuzioneReplace has to run
            // before it.
            AppData.ReplaceFile = esecuzioneReplaceOutput.ReplaceFile.Percorso;
            return GetResponse();
        }

        /// <summary>
        /// Genera l'Envelope
        /// </summary> 
        [HttpGet("[action]")]
        public ResponseModel GenerazioneEnvelope()
        {
            // The Emens flag selects both the envelope stylesheet and the Index file folder. For
            // example, with Emens true the stylesheet is CurrentPath/WorkFolder/EmensEnvelope.xslt
            // and the index is CurrentPath/ControlliEstesi/ControlliEmens/Index file.
            string xsltEnvInput;
            string percorsoIndex;
            if (AppData.FlagModel.Emens)
            {
                xsltEnvInput = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "EmensEnvelope.xslt");
                percorsoIndex = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
            }
            else
            {
                xsltEnvInput = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "UniemensEnvelope.xslt");
                percorsoIndex = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
            }

            var folder = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP);
            // XMLRicevuta is set before the transformation so that it can serve as the output
            // target. VisualizzaLogDistinta later reads the same path.
            AppData.XMLRicevuta = Path.Combine(folder, "Ricevuta.xml");

            // The ZIP folder must exist before the service writes Ricevuta.xml and, for Uniemens,
            // RicevutaDistinta.xml into it.
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            #region *Esecuzione della trasformazione dell' Envelope*
            // The input is the replaced file stored by EsecuzioneReplace, plus the validation log
            // and the request timestamp held in AppData.
            var generazioneEnvelopeInput = new GenerazioneEnvelopeInput(AppData.ReplaceFile, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, AppData.ScriptDLL, xsltEnvInput, percorsoIndex, AppData.LogValFile, AppData.XMLRicevuta, AppData.TimeStampRichiestaCCDMAG);
            var generazioneEnvelopeOutput = ServiceProvider.RicevutaService.GenerazioneEnvelope(generazioneEnvelopeInput);
            #endregion

            #region *RicevutaDistinta.xml - tabella pagine - generazioneEnvelopeDistinta*
            // Only the Uniemens flow writes a second document, RicevutaDistinta.xml, into the same
            // folder. It uses its own stylesheet, but the same replaced input, index and log as
            // the first transformation.
            if (!AppData.FlagModel.Emens)
            {
                string xmlDistinta = Path.Combine(folder, "RicevutaDistinta.xml");
                xsltEnvInput = Path.Combine(
                        AppData.CurrentPath,
                        ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder,
                        "UniemensEnvelopeDistinta.xslt");   // UniemensEnvelopeDistinta.xslt

                // percorsoIndex still holds the Uniemens index path chosen in the else branch
                // above.
                generazioneEnvelopeInput = new GenerazioneEnvelopeInput(AppData.ReplaceFile, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, AppData.ScriptDLL, xsltEnvInput, percorsoIndex, AppData.LogValFile, xmlDistinta, AppData.TimeStampRichiestaCCDMAG);
                ServiceProvider.RicevutaService.GenerazioneEnvelopeDistinta(generazioneEnvelopeInput);
            }
            #endregion

            // Envelope takes the path returned by the first transformation, never the distinta
            // one. ValidazioneEnvelope, ArricchimentoRicevuta and CodificaRicevuta all read this
            // value.
            AppData.Envelope = generazioneEnvelopeOutput.Envelope.Percorso;
            return GetResponse();
        }

        /// <summary>
        /// Effettua la validazione dello schema dell'envelope
        /// </summary>
        /// <returns></returns>
        [HttpGet("[action]")]
        public ResponseModel<ValidazioneSchemaResponse> ValidazioneEnvelope()
        {
            // The envelope schema lives under ControlliEstesi/<Emens or Uniemens folder>/<XSD
            // folder>, with a different configured file name for each flow.
            string pathFileXSD = AppData.FlagModel.Emens ? Path.Combine(
                                                                    AppData.CurrentPath,
                                                                    ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi,
                                                                    ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens,
                                                                    ConfigurazioniWorkspace.Applicazione_NomeCartella_XSD,
                                                                    ConfigurazioniWorkspace.NomeFile_XSD_EnvelopeEmens)
                                                         : Path.Combine(
                                                                    AppData.CurrentPath,
                                                                    ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi,
                                                                    ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens,
                                                                    ConfigurazioniWorkspace.Applicazione_NomeCartella_XSD,
                                                                    ConfigurazioniWorkspace.NomeFile_XSD_EnvelopeUniemens);


            // Validates the envelope produced by GenerazioneEnvelope, so that step must run first.
            LANDERIO.Validatore.Services.RicevutaService.IO.ValidazioneEnvelopeInput validazioneEnvelopeInput = new ValidazioneEnvelopeInput(AppData.Envelope, pathFileXSD);
            ValidazioneEnvelopeOutput validazioneEnvelopeOutput = ServiceProvider.RicevutaService.ValidazioneEnvelope(validazioneEnvelopeInput);
            // The validation results are returned to the caller as the list in the response body.
            return GetResponse(new ValidazioneSchemaResponse { ListaValidazioni = validazioneEnvelopeOutput.EsitoValidazione });
        }

        /// <summary>
        /// Effettua l'aggiunta dei contatori
        /// </summary>        
        /// <returns></returns>
        [HttpGet("[action]")]
        public ResponseModel AggiuntaContatori()
        {

            // The same Index file path that GenerazioneEnvelope builds for the current flow.
            string percorsoIndex;
            if (AppData.FlagModel.Emens)
                percorsoIndex = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens, ConfigurazioniWorkspace.NomeFile_XML_Index); // Index.xml
            else
                percorsoIndex = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.NomeFile_XML_Index); // Index.xml

            string inputPath = string.IsNullOrEmpty(AppData.ForzatoFile) ? AppData.CCFile : AppData.ForzatoFile;     // Recupero la distinta contributiva sia dalla STAGING sia dal file forzato
            string stylesheetInput = AppData.FlagModel.Emens ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_EmensOutput) : Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_UniEmensOutput);
            // Written directly under CurrentPath. AggiuntaNamespaces targets the same configured
            // file name, so it writes to this same path.
            string outputPath = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_Output);
            var scriptDLL = AppData.ScriptDLL;

            var aggiuntaContatoriInput = new AggiuntaContatoriInput(inputPath, stylesheetInput, outputPath, scriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, percorsoIndex);
            var aggiuntaContatoriOutput = ServiceProvider.RicevutaService.AggiuntaContatori(aggiuntaContatoriInput);

            // Normalizzazione reads OutputFile as its input.
            AppData.OutputFile = aggiuntaContatoriOutput.OutputFile.Percorso;
            return GetResponse();
        }

        /// <summary>
        /// Effettua la normalizzazione del file di output
        /// </summary>        
        [HttpGet("[action]")]
        public ResponseModel Normalizzazione()
        {
            // Emens uses NormalizzaEMens.xslt and Uniemens uses
            // NormalizzaUniemensIndividuale.xslt, both taken from the work folder.
            string inputStylesheet = AppData.FlagModel.Emens ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "NormalizzaEMens.xslt") : Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "NormalizzaUniemensIndividuale.xslt");
            // The normalized file is written into the ZIP folder, next to the receipt files.
            string outputPath = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP, ConfigurazioniWorkspace.NomeFile_XML_NormalizzaIn);
            var pathDLL = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi);
            // For Emens, a new FenviRio built from the ControlliEstesi folder replaces
            // AppData.ScriptDLL. Later steps that read ScriptDLL, such as
            // AggiuntaErroriControlliEstesi, AggiuntaNamespaces and VisualizzaLogDistinta,
            // therefore use it only if they run after this action. For Uniemens, the existing
            // object is kept.
            var dll = AppData.FlagModel.Emens ? new FenviRio(pathDLL, WebApiLogger) : AppData.ScriptDLL;
            AppData.ScriptDLL = dll;


            var normalizzazioneInput = new NormalizzazioneInput(AppData.OutputFile, inputStylesheet, outputPath, dll, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
            var normalizzazioneOutput = ServiceProvider.RicevutaService.Normalizzazione(normalizzazioneInput);

            // OutpathNormalizza is overwritten only when the service returns a non-blank path.
            // Otherwise the earlier value stays, and the schema, error and namespace steps read
            // that earlier value.
            if (!string.IsNullOrWhiteSpace(normalizzazioneOutput.OutpathNormalizza.Percorso))
            {
                AppData.OutpathNormalizza = normalizzazioneOutput.OutpathNormalizza.Percorso;
            }
            return GetResponse();
        }

        /// <summary>
        /// Effettua la validazione dello schema del file normalizzato
        /// </summary>  
        [HttpGet("[action]")]
        public ResponseModel<ValidazioneSchemaResponse> ValidazioneSchemaOUT()
        {
            // These empty initial values are all replaced a few lines below, before any of them is
            // used.
            string nomefile = string.Empty;
            string xmlPath = string.Empty;
            string xsdFolder = AppData.FlagModel.Emens ? ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens : ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens;
            string xsdPath = string.Empty;

            // The schema file name is fixed per flow rather than read from configuration, unlike
            // the envelope schemas.
            nomefile = AppData.FlagModel.Emens ? "EMens.xsd" : "UniemensOUT.xsd";
            xmlPath = AppData.OutpathNormalizza;
            // For example, Uniemens gives CurrentPath/ControlliEstesi/ControlliUniEmens folder/XSD
            // folder/UniemensOUT.xsd.
            xsdPath = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, xsdFolder, ConfigurazioniWorkspace.Applicazione_NomeCartella_XSD, nomefile); // UniemensOUT.xsd

            // Checks the normalized file set by Normalizzazione against the chosen schema.
            LANDERIO.Validatore.Services.RicevutaService.IO.ValidazioneSchemaOUTInput validazioneSchemaOUTInput = new ValidazioneSchemaOUTInput(xmlPath, xsdPath);
            var RicevutaService = ServiceProvider.RicevutaService;
            LANDERIO.Validatore.Services.RicevutaService.IO.ValidazioneSchemaOUTOutput validazioneSchemaOUTOutput = RicevutaService.ValidazioneSchemaOUT(validazioneSchemaOUTInput);
            return GetResponse(new ValidazioneSchemaResponse { ListaValidazioni = validazioneSchemaOUTOutput.EsitoValidazione });
        }

        /// <summary>
        /// Effettua l'aggiunta degli errori di XSD e XSLT nel file Out_Error recuperati dal file dei controlli estesi
        /// </summary>        
        /// <returns></returns>
        [HttpGet("[action]")]
        public ResponseModel AggiuntaErroriControlliEstesi()
        {
            // The input is the normalized file, not OutputFile from AggiuntaContatori.
            string inputPath = AppData.OutpathNormalizza;
            string stylesheetInput = AppData.FlagModel.Emens ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_OutErrorsEmens) : Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_OutErrorsUniEmens);
            // Written to the configured out-error file name directly under CurrentPath.
            string outputPath = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_OutError);
            var scriptDLL = AppData.ScriptDLL;

            var aggiuntaErroriControlliEstesiInput = new AggiuntaErroriControlliEstesiInput(inputPath, stylesheetInput, outputPath, scriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
            var aggiuntaErroriControlliEstesiOutput = ServiceProvider.RicevutaService.AggiuntaErroriControlliEstesi(aggiuntaErroriControlliEstesiInput);

            // Stores the returned path in AppData.AggiuntaNamespaceFileEmens.
            AppData.AggiuntaNamespaceFileEmens = aggiuntaErroriControlliEstesiOutput.AggiuntaNamespaceFileEmens.Percorso;
            // The response is built with a null payload.
            return GetResponse<ResponseBase>(null);
        }

        /// <summary>
        /// Effettua l'aggiunta dei namespace
        /// </summary>        
        /// <returns></returns>
        [HttpGet("[action]")]
        public ResponseModel AggiuntaNamespaces()
        {
            // Starts again from the normalized file, so it does not consume the output of
            // AggiuntaErroriControlliEstesi.
            string inputPath = AppData.OutpathNormalizza;
            string stylesheetInput = AppData.FlagModel.Emens ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_AggiuntaNamespaceEmens) : Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, ConfigurazioniWorkspace.NomeFile_XSLT_AggiuntaNamespaceUniEmens);
            string outputPath = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_Output);
            var scriptDLL = AppData.ScriptDLL;

            var aggiuntaNamespacesInput = new AggiuntaNamespacesInput(inputPath, stylesheetInput, outputPath, scriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
            var aggiuntaNamespacesOutput = ServiceProvider.RicevutaService.AggiuntaNamespaces(aggiuntaNamespacesInput);

            // CompressioneFileElaborato reads this value as the file to compress.
            AppData.AggiuntaNamespaceFile = aggiuntaNamespacesOutput.AggiuntaNamespaceFile;
            return GetResponse();
        }

        /// <summary>
        /// effettua la compressione del file
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel CompressioneFileElaborato()
        {
            // Compresses the namespace-added file using CurrentPath. The resulting Base64 text is
            // stored for ArricchimentoRicevuta.
            var input = new CompressioneFileElaboratoInput(AppData.CurrentPath, AppData.AggiuntaNamespaceFile);
            var output = ServiceProvider.RicevutaService.CompressioneFileElaborato(input);
            AppData.Base64 = output.Base64;

            return GetResponse();
        }

        /// <summary>
        /// Arricchisce la ricevuta con il base64 del file zippato.
        /// </summary>        
        [HttpPost("[action]")]
        public ResponseModel ArricchimentoRicevuta()
        {
            // Passes the envelope path from GenerazioneEnvelope and the Base64 text from
            // CompressioneFileElaborato, so both of those steps must run first.
            var input = new ArricchimentoRicevutaInput(AppData.Envelope, AppData.Base64);
            var output = ServiceProvider.RicevutaService.ArricchimentoRicevuta(input);

            return GetResponse();
        }

        /// <summary>
        /// Effettua la codifica della ricevuta restituendo il percorso del file in uno specifico elemento
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel<CodificaRicevutaResponse> CodificaRicevuta()
        {
            var applicazioneService = ServiceProvider.ApplicazioneService;
            // The name is "V2-", then the local time with hyphens in place of colons (which keeps
            // it valid as a file name), then the input name without extension, then ".UniEM". For
            // example, an input Distinta.xml gives V2-<timestamp>-Distinta.UniEM.
            string outputFile = Path.Combine(AppData.CurrentPath, $"V2-{DateTime.Now.ToString("yyyy-MM-ddTHH-mm-ss")}-{Path.GetFileNameWithoutExtension(AppData.XMLInput)}.UniEM");


            // Combines the original input XML and the envelope into outputFile, with the password
            // held in AppData.
            var input = new CodificaRicevutaInput(AppData.XMLInput, AppData.Envelope, outputFile, AppData.Password);

            var output = ServiceProvider.RicevutaService.CodificaRicevuta(input);
            // SalvataggioRicevuta reads UniEMPath, so CodificaRicevuta must run before it.
            AppData.UniEMPath = output.UniEMPath;

            // The caller receives the backup path reported by the service.
            return GetResponse(new CodificaRicevutaResponse { BackupFile = output.BackupPath });
        }

        /// <summary>
        /// Effettua il salvataggio del file con estensione UniEM in una determinata cartella 
        /// </summary>
        /// <param name="cartellaDestinazione">cartella in cui salvare il  file</param>
        /// <returns></returns>
        [HttpPost("[action]")]
        public ResponseModel<SalvataggioRicevutaResponse> SalvataggioRicevuta([FromBody] string cartellaDestinazione)
        {
            // The destination folder arrives as a JSON string in the request body. The file saved
            // is the one produced by CodificaRicevuta.
            var input = new SalvaRicevutaInput(AppData.UniEMPath, cartellaDestinazione);
            var output = ServiceProvider.RicevutaService.SalvataggioRicevuta(input);

            return GetResponse(new SalvataggioRicevutaResponse { BackupFile = output.BackupPath });
        }

        /// <summary>
        /// restituisce una stringa che contiene il file della distinta contributiva
        /// </summary>   
        [HttpGet("[action]")]
        public string VisualizzaXml()
        {
            // Reads CCFile only; ForzatoFile is ignored here, unlike in EsecuzioneReplace and
            // AggiuntaContatori.
            string InputPath = AppData.CCFile;
            var RicevutaService = ServiceProvider.RicevutaService;
            return RicevutaService.VisualizzaXml(InputPath);
        }

        /// <summary>
        /// restituisce una stringa che è il pannello da mostrare relativamente all'xml in input
        /// </summary>        
        [HttpPost("[action]")]
        public string VisualizzaLogDistinta()
        {
            // The first choice is the receipt XML written by GenerazioneEnvelope.
            string inputXml = AppData.XMLRicevuta;
            string inputXslt = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "Ricevuta.xslt");
            // The script object is typed dynamic, so it can be either the original DLL object or
            // the FenviRio assigned in Normalizzazione.
            dynamic inputDll = AppData.ScriptDLL;
            string outputFileHtml = Path.Combine(AppData.CurrentPath, "TrasformazioneLogDistinta.html");
            string inputRuntimeDLLNamespace = ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace;

            // If Ricevuta.xslt is missing from the work folder, both the input and the stylesheet
            // switch: XMLInput is rendered with LogDistinta.xslt instead.
            if (!System.IO.File.Exists(inputXslt))
            {
                inputXml = AppData.XMLInput;
                inputXslt = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "LogDistinta.xslt");
            }

            var RicevutaService = ServiceProvider.RicevutaService;
            // The HTML is written to TrasformazioneLogDistinta.html under CurrentPath, and the
            // service's string result is returned as the panel.
            return RicevutaService.VisualizzaLogDistinta(inputXml, inputXslt, inputDll, outputFileHtml, inputRuntimeDLLNamespace);
        }
    }
}
