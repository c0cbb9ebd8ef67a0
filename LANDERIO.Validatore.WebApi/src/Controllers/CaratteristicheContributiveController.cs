/*
 * Exposes HTTP actions that drive a multi-step workflow over contribution positions. Each action
 * delegates to CaratteristicheContributiveService and keeps its results in the shared AppData
 * object between requests. Extraction actions read AppData.TCTLFile and store registration
 * numbers, datasets or companies. Reading actions send those to ENV_UrlControlli with
 * AppData.Password and store the returned lists. Export actions write those lists to CSV, and
 * enrichment actions put a new file path in AppData.CCFile. Within a category the steps must run
 * in that order, because each reads the AppData fields the previous step wrote, and fields shared
 * across categories hold whatever the last action stored.
 */
using LANDERIO.Validatore.Services.CaratteristicheContributiveService;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO;
using LANDERIO.Validatore.WebApi.Model;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using System.Linq;

namespace LANDERIO.Validatore.WebApi.Controllers
{
    /// <summary>
    /// Every action uses an [action] template, so routes resolve to
    /// api/CaratteristicheContributive/&lt;method name&gt;. No state lives in the controller
    /// itself: everything passes through the AppData, ConfigurazioniWorkspace and logger handed to
    /// the base class.
    /// </summary>
    [Produces("application/json")]
    [Route("api/[controller]")]

    /// <summary>
    ///  Posizioni contributive
    /// </summary>
    public class CaratteristicheContributiveController : BaseApiController
    {
        public CaratteristicheContributiveController(
            AppData appData
            , Business.ConfigurazioniWorkspace configurazioniWorkspace
              , Common.Logging.ILogger logger
        ) : base(appData, configurazioniWorkspace, logger)
        {
        }


        #region Posizioni contributive Emens

        /// <summary>
        /// Estrazione matricole Emens
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel EstrazioneMatricoleEmens()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;

            EstrazioneMatricoleEmensInput serviceInput = new EstrazioneMatricoleEmensInput(
                this.AppData.TCTLFile
            );


            // The service extracts the registration numbers from the control file held in
            // AppData.TCTLFile.
            EstrazioneMatricoleEmensOutput serviceOutput = service.EstrazioneMatricoleEmens(serviceInput);

            // LetturaCCEmens reads this field later. EstrazioneMatricolePosContributive writes the
            // same field, so the later of the two extractions decides what is read.
            AppData.matricole = serviceOutput.Matricole;

            return GetResponse();
        }

        #endregion

        #region Posizioni contributive Pagamenti


        /// <summary>
        /// Estrazione matricole Pag
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel EstrazioneMatricolePosContributive()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;

            EstrazioneMatricolePosContributiveInput serviceInput = new EstrazioneMatricolePosContributiveInput(
                this.AppData.TCTLFile
            );


            // Same flow as EstrazioneMatricoleEmens but through the payments extraction; its
            // result also lands in AppData.matricole and overwrites any Emens extraction.
            EstrazioneMatricolePosContributiveOutput serviceOutput = service.EstrazioneMatricolePosContributive(serviceInput);

            AppData.matricole = serviceOutput.Matricole;

            return GetResponse();
        }
        #endregion

        #region Posizioni Sportivi e Spettacolo

        /// <summary>
        /// Estrazione matricole Posizioni Sportivi e Spettacolo
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel EstrazioneMatricolePosSportSpet()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;

            EstrazioneMatricolePosSportSpetInput serviceInput = new EstrazioneMatricolePosSportSpetInput(
                this.AppData.TCTLFile
            );


            EstrazioneMatricolePosSportSpetOutput serviceOutput = service.EstrazioneMatricolePosSportSpet(serviceInput);

            // The dataset stored here is sent to LetturaCCPosSportSpet, which replaces it with the
            // service's updated copy. ArricchimentoCCPosSportSpet then writes it to disk.
            AppData.PosSportSpetDataSet = serviceOutput.PosSportSpetDataSet;

            return GetResponse();
        }
        #endregion

        #region Posizioni Pubblica Amministrazione

        /// <summary>
        /// Estrazione aziende Pubblica Amministrazione
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel EstrazioneAziendePosPa()
        {

            // Validation runs first, before any path is built or the service is called, so its
            // outcome governs the rest of the action.
            this.AppData.ValidaEstraiAziendeInput(ConfigurazioniWorkspace);

            var service = ServiceProvider.CaratteristicheContributiveService;

            // The XSLT path is CurrentPath, then the work folder, then the configured stylesheet
            // name, for example <CurrentPath>/<WorkFolder>/<XSLT file>.
            string pathXslt = Path.Combine(
                   this.AppData.CurrentPath
                   , ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder,
                   ConfigurazioniWorkspace.NomeFile_XSLT_EstraiAziende_UniemensLannovan);

            string pathElement = Path.Combine(
                   this.AppData.CurrentPath
                   , ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi);

            // The service gets the extended-controls folder, the stylesheet, the runtime
            // namespace, the compiled script from AppData.ScriptDLL and the control file.
            var serviceInput = new EstrazioneAziendePosPaInput(pathElement, pathXslt, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, this.AppData.ScriptDLL, this.AppData.TCTLFile);


            EstrazioneAziendePosPaOutput serviceOutput = service.EstrazioneAziendePosPa(serviceInput);

            // AppData.Aziende is the input of both LetturaVerificaTrasmissibilitaPosPa and
            // LetturaCCPosPa, so this extraction must come first.
            AppData.Aziende = serviceOutput.Aziende;

            return GetResponse();
        }
        #endregion

        #region Posizioni Agricole

        /// <summary>
        /// Estrazione matricole posizione agricole
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel EstrazioneMatricolePosAgri()
        {

            // Runs the same validation as EstrazioneAziendePosPa before building the agricultural
            // paths.
            this.AppData.ValidaEstraiAziendeInput(ConfigurazioniWorkspace);

            var service = ServiceProvider.CaratteristicheContributiveService;

            string pathXslt = Path.Combine(
                            this.AppData.CurrentPath
                           , ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder,
                            ConfigurazioniWorkspace.NomeFile_XSLT_EstraiDataSetCIDA);

            // The dataset file path is stored in AppData as well as passed to the service.
            // ArricchimentoCCPosAgri later writes AppData.DataSetPosAgri back to this same path,
            // so that enrichment needs this action to have run.
            this.AppData.CarContr_DMAG_DS = Path.Combine(this.AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_CarContr_DMAG_DS);

            string pathElement = Path.Combine(
                this.AppData.CurrentPath
                , ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi);

            var serviceInput = new EstrazioneMatricolePosAgriInput(
                pathElement,
                pathXslt,
                ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace,
                this.AppData.ScriptDLL,
                this.AppData.TCTLFile,
                this.AppData.CarContr_DMAG_DS
            );


            EstrazioneMatricolePosAgriOutput serviceOutput = service.EstrazioneMatricolePosAgri(serviceInput);

            // The dataset is then read and replaced by LetturaCCPosAgri.
            AppData.DataSetPosAgri = serviceOutput.DataSetPosAgri;

            return GetResponse();
        }

        #endregion


        #region Emens



        /// <summary>
        /// Lettura caratteristiche contributive Flussi Emens
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel<ListaCCEmensResponse> LetturaCCEmens()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;

            // The registration numbers come from whichever extraction, Emens or payments, ran
            // last.
            LetturaCCEmensInput serviceInput = new LetturaCCEmensInput(
                 AppData.matricole
                , ConfigurazioniWorkspace.ENV_UrlControlli
                , AppData.Password
            );


            LetturaCCEmensOutput serviceOutput = service.LetturaCCEmens(serviceInput);

            // When the service returns no records, CCFile falls back to the original control file,
            // so a later enrichment that reads CCFile starts from the unmodified input.
            if (serviceOutput.CCModel.Count == 0)
            {
                AppData.CCFile = AppData.TCTLFile;
            }


            // AppData.listaCCModel is shared with LetturaCCPosContributive. The Emens and payments
            // CSV exports both read it, so they export the result of the last reading of either
            // kind.
            AppData.listaCCModel = serviceOutput.CCModel;
            return GetResponse(new ListaCCEmensResponse
            {
                ListaCCEmens = serviceOutput.CCModel,
            });
        }

        #endregion


        #region Posizioni Contributive su Pagamenti



        /// <summary>
        /// Lettura caratteristiche contributive Positioni Contributive su Pagamenti
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel<ListaCCPosContributiveResponse> LetturaCCPosContributive()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;


            // The last argument depends on AppData.FlagModel.Emens. When it is false, the service
            // gets the flags XML at
            // <CurrentPath>/<ControlliEstesi>/<ControlliUniEmens>/<XML>/<flags file>; when it is
            // true, it gets string.Empty.
            LetturaCCPosContributiveInput serviceInput = new LetturaCCPosContributiveInput(
                  AppData.matricole
                , ConfigurazioniWorkspace.ENV_UrlControlli
                , AppData.Password
                ,
                !AppData.FlagModel.Emens ?
                Path.Combine(
                        this.AppData.CurrentPath
                        , ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi,
                          ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens,
                          ConfigurazioniWorkspace.Applicazione_NomeCartella_XML,
                          ConfigurazioniWorkspace.NomeFile_XML_Flags
                          ) : string.Empty
            );


            LetturaCCPosContributiveOutput serviceOutput = service.LetturaCCPosContributive(serviceInput);

            // Same empty-result fallback as LetturaCCEmens: no records means CCFile points back to
            // TCTLFile.
            if (serviceOutput.CCModel.Count == 0)
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            // Overwrites the list that LetturaCCEmens may have stored; both CSV exports for these
            // categories read this field.
            AppData.listaCCModel = serviceOutput.CCModel;

            return GetResponse(new ListaCCPosContributiveResponse
            {
                ListaCCPosContributive = serviceOutput.CCModel,
            });
        }


        #endregion




        #region Posizioni agricole


        /// <summary>
        /// Lettura caratteristiche contributive Posizioni agricole
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel<ListaCCPosAgriResponse> LetturaCCPosAgri()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;

            // The dataset comes from EstrazioneMatricolePosAgri. The literal pair 0 and 3 is
            // passed as is; the sports and verification reads use the same pair, while
            // LetturaCCPosPa passes 1 and 3.
            LetturaCCPosAgriInput serviceInput = new LetturaCCPosAgriInput(
                  AppData.DataSetPosAgri,
                  0,
                  3,
                  ConfigurazioniWorkspace.ENV_UrlControlli
                , AppData.Password
            );


            LetturaCCPosAgriOutput serviceOutput = service.LetturaCCPosAgri(serviceInput);


            // The list feeds EsportazioneCsvCCPosAgri.
            AppData.listaPosAgriModel = serviceOutput.ListaCCPosAgri;
            // The service returns an updated dataset that replaces the extracted one;
            // ArricchimentoCCPosAgri writes this version to disk.
            AppData.DataSetPosAgri = serviceOutput.DataSetCCPosAgri;
            // A DateTime.MinValue result does not pass the check, so a timestamp stored by an
            // earlier call stays in AppData instead of being cleared.
            if (serviceOutput.TimeStampRichiestaCCDMAG > DateTime.MinValue)
            {
                AppData.TimeStampRichiestaCCDMAG = serviceOutput.TimeStampRichiestaCCDMAG;
            }


            return GetResponse(new ListaCCPosAgriResponse
            {
                ListaCCPosAgri = serviceOutput.ListaCCPosAgri,
            });
        }

        #endregion

        #region Posizioni Sportivi e Spettacolo


        /// <summary>
        /// Lettura caratteristiche contributive Posizioni Sportivi e Spettacolo
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel<ListaCCPosSportSpetResponse> LetturaCCPosSportSpet()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;
            // The dataset passed here is the one EstrazioneMatricolePosSportSpet stored, or the
            // one a previous call of this action returned.
            LetturaCCPosSportSpetInput serviceInput = new LetturaCCPosSportSpetInput(
                  AppData.PosSportSpetDataSet
                  , 0
                  , 3
                  , ConfigurazioniWorkspace.ENV_UrlControlli
                  , AppData.Password
            );

            LetturaCCPosSportSpetOutput serviceOutput = service.LetturaCCPosSportSpet(serviceInput);

            // The list feeds EsportazioneCsvCCPosSportSpet. The replaced dataset is what
            // ArricchimentoCCPosSportSpet serializes.
            AppData.listaPosSportSpetModel = serviceOutput.ListaCCPosSportSpet;
            AppData.PosSportSpetDataSet = serviceOutput.DataSetCCPosSportSpet;
            return GetResponse(new ListaCCPosSportSpetResponse
            {
                ListaCCPosSportSpet = serviceOutput.ListaCCPosSportSpet,
            });
        }

        /// <summary>
        /// Lettura caratteristiche contributive PAPL Anagrafica
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel<VerificaAnagraficaResponse> LetturaVerificaTrasmissibilitaPosPa()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;

            // Works on the companies from EstrazioneAziendePosPa and only reports an outcome and
            // an error row; it stores no list in AppData.
            LetturaVerificaTrasmissibilitaPosPaInput serviceInput = new LetturaVerificaTrasmissibilitaPosPaInput(
                                this.AppData.Aziende
                                , 0
                                , 3

                                , ConfigurazioniWorkspace.ENV_UrlControlli
                                , AppData.Password
                                );


            LetturaVerificaTrasmissibilitaPosPaOutput serviceOutput = service.LetturaVerificaTrasmissibilitaPosPa(serviceInput);

            // Unlike the reading actions, this one does not test for an empty result. It only
            // fills CCFile when CCFile is null, empty or whitespace, and leaves an existing
            // enrichment output untouched.
            if (string.IsNullOrWhiteSpace(AppData.CCFile))
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            return GetResponse(new VerificaAnagraficaResponse
            {
                Esito = serviceOutput.Esito,
                RigaErrore = serviceOutput.RigaErrore,
            });
        }

        /// <summary>
        /// Lettura caratteristiche contributive Posizioni Pubblica Amministrazione
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel<ListaCCPosPaResponse> LetturaCCPosPa()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;

            // The second argument is 1 here, where the other position reads pass 0.
            LetturaCCPosPaInput serviceInput = new LetturaCCPosPaInput(
                                this.AppData.Aziende
                                , 1
                                , 3

                                , ConfigurazioniWorkspace.ENV_UrlControlli
                                , AppData.Password
                                );


            LetturaCCPosPaOutput serviceOutput = service.LetturaCCPosPa(serviceInput);

            // An empty result resets CCFile to the control file. The enrichment called just below
            // then overwrites CCFile again.
            if (serviceOutput.CCModel.Count == 0)
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            // The list feeds EsportazioneCsvCCPosPa.
            AppData.listaCCPosPaModel = serviceOutput.CCModel;

            // The enrichment action is called in-process within the same request and its
            // ResponseModel is discarded. Its effect is to replace AppData.CCFile with the
            // enrichment output, so after this action CCFile holds that output whatever the branch
            // above did.
            ArricchimentoCCPosPa();

            return GetResponse(new ListaCCPosPaResponse
            {
                Esito = serviceOutput.Esito,
                Errori = serviceOutput.Errori,
                ListaCCPosPa = serviceOutput.CCModel,
            });
        }
        #endregion

        #region Esportazione

        /// <summary>
        /// A null or empty file name skips the service entirely but still returns a response.
        /// Otherwise ".csv" is appended only when the name contains ".csv" nowhere: "report"
        /// becomes "report.csv", while "report.csv.bak" stays as is.
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel EsportazioneCsvCCEmens([FromBody] string file)
        {
            EsportazioneCsvCCEmensOutput serviceOutput = new();
            if (!string.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file += ".csv";
                }
                var service = ServiceProvider.CaratteristicheContributiveService;

                // Exports AppData.listaCCModel, which holds the result of the last LetturaCCEmens
                // or LetturaCCPosContributive.
                EsportazioneCsvCCEmensInput serviceInput = new(AppData.listaCCModel, file);

                serviceOutput = service.EsportazioneCsvCCEmens(serviceInput);

            }

            return GetResponse();
        }


        /// <summary>
        /// Same name handling as EsportazioneCsvCCEmens, over the same shared AppData.listaCCModel.
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel EsportazioneCsvCCPosContributive([FromBody] string file)
        {
            EsportazioneCsvCCPosContributiveOutput serviceOutput = new();

            if (!string.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file += ".csv";
                }
                var service = ServiceProvider.CaratteristicheContributiveService;

                EsportazioneCsvCCPosContributiveInput serviceInput = new(AppData.listaCCModel, file);

                serviceOutput = service.EsportazioneCsvCCPosContributive(serviceInput);

            }

            return GetResponse();
        }

        /// <summary>
        /// Same name handling. It exports the list stored by LetturaCCPosAgri; note that this input
        /// takes the file name first.
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel EsportazioneCsvCCPosAgri([FromBody] string file)
        {
            EsportazioneCsvCCPosAgriOutput serviceOutput = new();

            if (!string.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file += ".csv";
                }
                var service = ServiceProvider.CaratteristicheContributiveService;

                EsportazioneCsvCCPosAgriInput serviceInput = new(
                    file,
                   AppData.listaPosAgriModel);

                serviceOutput = service.EsportazioneCsvCCPosAgri(serviceInput);

            }

            return GetResponse();
        }

        #endregion

        #region Esportazione Posizioni Sportivi e Spettacolo

        /// <summary>
        /// Same name handling. It exports the list stored by LetturaCCPosSportSpet.
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel EsportazioneCsvCCPosSportSpet([FromBody] string file)
        {
            EsportazioneCsvCCPosSportSpetOutput serviceOutput = new();

            if (!string.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file += ".csv";
                }
                var service = ServiceProvider.CaratteristicheContributiveService;

                EsportazioneCsvCCPosSportSpetInput serviceInput = new(
                    file,
                   AppData.listaPosSportSpetModel);

                serviceOutput = service.EsportazioneCsvCCPosSportSpet(serviceInput);

            }

            return GetResponse();
        }
        #endregion

        #region Esportazione Posizioni Pubblica Amministrazione

        /// <summary>
        /// Same name handling. It exports the list stored by LetturaCCPosPa.
        /// </summary>
        [HttpPost("[action]")]
        public ResponseModel EsportazioneCsvCCPosPa([FromBody] string file)
        {
            EsportazioneCsvCCPosPaOutput serviceOutput = new();

            if (!string.IsNullOrEmpty(file))
            {
                if (!file.Contains(".csv"))
                {
                    file += ".csv";
                }
                var service = ServiceProvider.CaratteristicheContributiveService;

                EsportazioneCsvCCPosPaInput serviceInput = new(
                    AppData.listaCCPosPaModel,
                    file);

                serviceOutput = service.EsportazioneCsvCCPosPa(serviceInput);

            }

            return GetResponse();
        }

        #endregion


        #region Arricchimento

        /// <summary>
        /// Enriches the original control file using the ZIP folder under CurrentPath. It does not
        /// chain from an existing CCFile: the result replaces AppData.CCFile outright.
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel ArricchimentoCCPosContributive()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;


            string percorsoCartellaZip = Path.Combine(
                    this.AppData.CurrentPath
                    , ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP);

            ArricchimentoCCPosContributiveInput serviceInput = new(
                percorsoCartellaZip,
                AppData.TCTLFile);

            ArricchimentoCCPosContributiveOutput serviceOutput = service.ArricchimentoCCPosContributive(serviceInput);

            AppData.CCFile = serviceOutput.CCFile;

            return GetResponse();
        }

        /// <summary>
        /// Same shape as ArricchimentoCCPosContributive but calls the service's ArricchimentoEmens;
        /// the result also replaces AppData.CCFile.
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel ArricchimentoCCEmens()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;


            string percorsoCartellaZip = Path.Combine(
                this.AppData.CurrentPath
                , ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP);

            ArricchimentoCCEmensInput serviceInput = new(
                percorsoCartellaZip,
               AppData.TCTLFile);

            ArricchimentoCCEmensOutput serviceOutput = service.ArricchimentoEmens(serviceInput);

            AppData.CCFile = serviceOutput.CCFile;

            return GetResponse();
        }

        #endregion

        #region Posizioni agricole


        [HttpGet("[action]")]
        public ResponseModel ArricchimentoCCPosAgri()
        {
            // Blank CCFile means no earlier step produced a file, so enrichment starts from the
            // control file.
            if (string.IsNullOrWhiteSpace(AppData.CCFile))
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            // The current CCFile is captured before being overwritten at the end. This lets
            // enrichments chain: the output of a previous step becomes this step's input.
            var fileCCInput = AppData.CCFile;
            AppData.PosAgriFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_PosAgri);


            // The dataset updated by LetturaCCPosAgri is written to the path
            // EstrazioneMatricolePosAgri stored, so both must have run before this action.
            AppData.DataSetPosAgri.WriteXml(AppData.CarContr_DMAG_DS);



            var service = ServiceProvider.CaratteristicheContributiveService;


            string pathXslt = Path.Combine(
                this.AppData.CurrentPath
                , ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder,
                    ConfigurazioniWorkspace.NomeFile_XSLT_PosAgriUNIEMens_CC_DMAG);

            // The element folder is the extended-controls folder itself, one level above the one
            // used by the sports enrichment.
            string pathElement = Path.Combine(
                this.AppData.CurrentPath
                , ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi
                );

            ArricchimentoCCPosAgriInput serviceInput = new(
                pathElement,
                pathXslt,
                ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace,
                AppData.ScriptDLL,
                fileCCInput,
                AppData.PosAgriFile
                );

            ArricchimentoCCPosAgriOutput serviceOutput = service.ArricchimentoCCPosAgri(serviceInput);

            // The transformed XML becomes the new CCFile and so is the input of the next chained
            // enrichment, for example ArricchimentoCCPosSportSpet.
            AppData.CCFile = serviceOutput.XmlOutput;



            return GetResponse();
        }


        #endregion
        #region Posizioni Sportivi e Spettacolo

        [HttpGet("[action]")]
        public ResponseModel ArricchimentoCCPosSportSpet()
        {
            // Same fallback as the agricultural enrichment: with no earlier output, the control
            // file is the input.
            if (string.IsNullOrWhiteSpace(AppData.CCFile))
            {
                AppData.CCFile = AppData.TCTLFile;
            }

            var fileCCInput = AppData.CCFile;
            // Both file paths are set here rather than during extraction, so this action does not
            // depend on an earlier step to define them.
            AppData.CarContr_PosSportSpet = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_CarContr_PosSportSpet);
            AppData.PosSportSpetFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_PosSportSpet);


            // Writes the dataset returned by LetturaCCPosSportSpet, or the extracted one if that
            // reading was never called, to the file just computed.
            AppData.PosSportSpetDataSet.WriteXml(AppData.CarContr_PosSportSpet);

            var service = ServiceProvider.CaratteristicheContributiveService;


            string pathXslt = Path.Combine(
                this.AppData.CurrentPath
                , ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder,
                    ConfigurazioniWorkspace.NomeFile_XSLT_PosSportSpetUNIEMENS_CC_Enpals);

            // The element path goes one level deeper than in ArricchimentoCCPosAgri:
            // <CurrentPath>/<ControlliEstesi>/<ControlliUniEmens>.
            string pathElement = Path.Combine(
                this.AppData.CurrentPath
                , ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi
                , ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens
                );

            ArricchimentoCCPosSportSpetInput serviceInput = new(
                pathElement,
                pathXslt,
                ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace,
                AppData.ScriptDLL,
                fileCCInput,
                AppData.PosSportSpetFile
                );

            ArricchimentoCCPosSportSpetOutput serviceOutput = service.ArricchimentoCCPosSportSpet(serviceInput);

            // The output replaces CCFile and can feed a later enrichment.
            AppData.CCFile = serviceOutput.XmlOutput;



            return GetResponse();
        }
        #endregion

        #region Posizioni Pubbliche Amministrazioni

        /// <summary>
        /// Runs both as an endpoint and from inside LetturaCCPosPa. Either way it reads the
        /// original control file and the ZIP folder, not the current CCFile.
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel ArricchimentoCCPosPa()
        {
            var service = ServiceProvider.CaratteristicheContributiveService;


            string percorsoCartellaZip = Path.Combine(
                    this.AppData.CurrentPath
                    , ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP);

            ArricchimentoCCPosPaInput serviceInput = new(
                percorsoCartellaZip,
                AppData.TCTLFile);

            ArricchimentoCCPosPaOutput serviceOutput = service.ArricchimentoCCPosPa(serviceInput);

            // Whatever CCFile held before, including a chained output from another category, is
            // replaced by this result.
            AppData.CCFile = serviceOutput.CCFile;

            return GetResponse();
        }

        #endregion

    }
}
