/*
 * Exposes HTTP actions that prepare and reset the local working environment, classify an uploaded
 * declaration XML, and fetch, unpack and compile the control files used by later validation steps.
 * Each action builds an input object from AppData and ConfigurazioniWorkspace, calls the matching
 * AmbienteService method, and writes parts of the output back into AppData. Later actions depend
 * on fields written by earlier ones: AppData.OS comes from PreparazioneAmbienteDiLavoro,
 * CurrentPath from AvvioFlussoDiElaborazione, and FlagModel from DeterminazioneFlussoDenunce. The
 * actions are therefore meant to be called in roughly the order they appear here.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.WebApi.Model;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using System.Xml.XPath;

using I = LANDERIO.Validatore.Services.AmbienteService.IO;

namespace LANDERIO.Validatore.WebApi.Controllers
{
    /// <summary>
    /// Web Api Controller per la gestione di ambienti di lavoro.
    /// </summary>
    [Produces("application/json"),
    Route("api/[controller]")]
    public class AmbienteController : BaseApiController
    {
        /// <summary>
        /// Takes the shared AppData, the workspace configuration and the logger, and passes all
        /// three to BaseApiController, which exposes them as AppData and ConfigurazioniWorkspace.
        /// </summary>
        public AmbienteController(
            AppData appData,
            ConfigurazioniWorkspace configurazioniWorkspace,
            ILogger logger)
            : base(appData, configurazioniWorkspace, logger)
        {
        }

        /// <summary>
        /// With the "[action]" template, each action's route is api/Ambiente/ followed by the
        /// method name.
        /// </summary>
        [HttpGet("[action]")]
        public ResponseModel<ImpostazioniApplicazioneResponse> PreparazioneAmbienteDiLavoro()
        {
            // Clears every file and flow field left from an earlier run, so no later step picks up
            // a stale path.
            AppData.OutpathNormalizza = String.Empty;
            AppData.CCFile = String.Empty;
            AppData.XMLInput = String.Empty;
            AppData.ScriptDLL = String.Empty;
            AppData.TCTLFile = String.Empty;
            AppData.Base64 = String.Empty;
            AppData.Envelope = String.Empty;
            AppData.IdFlusso = String.Empty;
            AppData.CurrentPath = String.Empty;
            AppData.ForzatoFile = String.Empty;
            AppData.LogValFile = String.Empty;

            // The base folder is the application folder under the user's local application data,
            // the same folder that AvvioFlussoDiElaborazione and PuliziaElaborazioniPrecedenti
            // rebuild. It replaces the empty value set just above.
            AppData.CurrentPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ConfigurazioniWorkspace.Applicazione_NomeCartella);
            // AppData.OS is created only here, and AvvioFlussoDiElaborazione and the
            // software-update actions read it, so this action must run before them.
            AppData.OS = new VersioneOS();

            // The password stored in AppData is the one PersistenzaImpostazioniApplicazione saved
            // after a successful save.
            var serviceInput = new I.PreparazioneAmbienteDiLavoroInput(AppData.CurrentPath, AppData.Password, AppData.OS);
            var serviceOutput = ServiceProvider.AmbienteService.PreparazioneAmbienteDiLavoro(serviceInput);

            return GetResponse(new ImpostazioniApplicazioneResponse()
            {
                ImpostazioniApplicazione = serviceOutput.ConfigurazioniModel,
                VersioneOS = $"OS Version {AppData.OS.DescrizioneOS}, architettura {(AppData.OS.Is64Bit ? "x64" : "x86")}"
            });
        }

        [HttpGet("[action]")]
        public ResponseModel AvvioFlussoDiElaborazione()
        {
            // Resets a wider set of fields than PreparazioneAmbienteDiLavoro, including the
            // per-flow datasets and model lists, but it does not reset CurrentPath. CurrentPath is
            // instead replaced from the service output below.
            AppData.OutpathNormalizza = String.Empty;
            AppData.CCFile = String.Empty;
            AppData.XMLInput = String.Empty;
            AppData.ScriptDLL = null;
            AppData.TCTLFile = String.Empty;
            AppData.Base64 = String.Empty;
            AppData.Envelope = String.Empty;
            AppData.IdFlusso = String.Empty;

            AppData.ForzatoFile = String.Empty;
            AppData.LogValFile = String.Empty;
            AppData.OutputFile = String.Empty;
            AppData.ReplaceFile = String.Empty;
            AppData.AggiuntaNamespaceFile = String.Empty;
            AppData.Aziende = null;

            AppData.PosAgriFile = String.Empty;
            AppData.DataSetPosAgri = null;
            AppData.listaPosAgriModel = null;
            AppData.CarContr_DMAG_DS = String.Empty;
            AppData.TimeStampRichiestaCCDMAG = null;

            AppData.listaPosSportSpetModel = null;
            AppData.CarContr_PosSportSpet = string.Empty;
            AppData.matricole = null;
            AppData.listaCCModel = null;
            AppData.PosSportSpetDataSet = null;
            AppData.PosSportSpetFile = string.Empty;

            // Passes createFolder: false together with the same base folder used in
            // PreparazioneAmbienteDiLavoro.
            var serviceInput = new I.AvvioFlussoDiElaborazioneInput(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ConfigurazioniWorkspace.Applicazione_NomeCartella), AppData.Password, createFolder: false, AppData.OS);
            var serviceOutput = ServiceProvider.AmbienteService.AvvioFlussoDiElaborazione(serviceInput);

            // From here on, CurrentPath is the processing folder for this flow.
            // EstrazioneControlli, AnalisiEOttimizzazioneFiles and the update and proxy actions of
            // ApplicazioneController build their paths under it.
            AppData.CurrentPath = serviceOutput.PercorsoDiElaborazione;
            AppData.IdFlusso = serviceOutput.IdFlusso;
            AppData.IdLog = serviceOutput.IdLog;

            return GetResponse();
        }

        [HttpGet("[action]")]
        public ResponseModel PuliziaElaborazioniPrecedenti()
        {
            // Cleanup works on the base application folder, not on the flow-specific CurrentPath.
            var serviceInput = new I.PuliziaElaborazioniPrecedentiInput(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ConfigurazioniWorkspace.Applicazione_NomeCartella));
            var serviceOutput = ServiceProvider.AmbienteService.PuliziaElaborazioniPrecedenti(serviceInput);

            return GetResponse();
        }

        [HttpPost("[action]")]
        public ResponseModel<DeterminazioneFlussoDenunceResponse> DeterminazioneFlussoDenunce([FromBody]DeterminaFlagsRequest request)
        {
            var serviceInput = new I.DeterminazioneFlussoDenunceInput(request.FileXmlInput);
            var serviceOutput = ServiceProvider.AmbienteService.DeterminazioneFlussoDenunce(serviceInput);

            // The input file and the detected flags are stored whatever the result.
            // AnalisiEOttimizzazioneFiles later reads FlagModel.Emens.
            AppData.XMLInput = request.FileXmlInput;
            AppData.FlagModel = serviceOutput.FlussiDenunce;

            if (serviceOutput.FlussiDenunce != null)
            {
                // CCFile is set only when all five flow flags are false. If any one flag is true,
                // or if no flags came back, CCFile keeps its current value.
                if ((!serviceOutput.FlussiDenunce.Emens) &&
                    (!serviceOutput.FlussiDenunce.PosAgri) &&
                    (!serviceOutput.FlussiDenunce.PosContributiva) &&
                    (!serviceOutput.FlussiDenunce.PosSportSpet) &&
                    (!serviceOutput.FlussiDenunce.ListaPosPA))
                {
                    AppData.CCFile = request.FileXmlInput;
                }
            }

            return GetResponse(new DeterminazioneFlussoDenunceResponse()
            {
                OperazioneEseguita = serviceOutput.OperazioneEseguita,
                FileXmlInput = serviceOutput.FileXML
            });
        }

        [HttpPost("[action]")]
        public ResponseModel<FlussiDenunceResponse> LetturaFlussoDenunce()
        {
            var serviceInput = new I.LetturaFlussoDenunceInput();
            var serviceOutput = ServiceProvider.AmbienteService.LetturaFlussoDenunce(serviceInput);

            return GetResponse(new FlussiDenunceResponse()
            {
                FlussiDenunce = serviceOutput.FlussiDenunce
            });
        }

        [HttpGet("[action]")]
        public ResponseModel<ResponseBase> ScaricaControlli()
        {
            // The download runs unless the environment is exactly "TEST" (case-sensitive) and a
            // local controls folder is configured. This is the opposite of the isDebugMode test in
            // EstrazioneControlli, so in that one case the controls are read from the development
            // folder instead of being downloaded.
            if (!ConfigurazioniWorkspace.Applicazione_AmbienteDiLavoro.Equals("TEST") ||
                String.IsNullOrEmpty(ConfigurazioniWorkspace.ENV_CartellaRadiceControlliDEV))
            {
                // The downloaded controls go into a folder under the base application folder,
                // which EstrazioneControlli uses as its source outside debug mode.
                string destinationFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ConfigurazioniWorkspace.Applicazione_NomeCartella, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi);
                var serviceInput = new I.ScaricaControlliDaServizioInput(destinationFolder, ConfigurazioniWorkspace.ENV_UrlControlli, AppData.Password);
                var serviceOutput = ServiceProvider.AmbienteService.ScaricaControlliDaServizio(serviceInput);
                AppData.TimeStampControlli = serviceOutput.TimeStampControlli;
            }

            // The response carries no payload, only whatever GetResponse adds.
            return GetResponse<ResponseBase>(null);
        }

        [HttpGet("[action]")]
        public ResponseModel<FlagResponse> EstrazioneControlli()
        {
            string sourceFolder = String.Empty;
            bool isDebugMode = ConfigurazioniWorkspace.Applicazione_AmbienteDiLavoro.Equals("TEST") && !(string.IsNullOrEmpty(ConfigurazioniWorkspace.ENV_CartellaRadiceControlliDEV));

            if (isDebugMode)
            {
                sourceFolder = ConfigurazioniWorkspace.ENV_CartellaRadiceControlliDEV;
            }
            else
            {
                sourceFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ConfigurazioniWorkspace.Applicazione_NomeCartella, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi);
            }

            // Controls are unpacked into the current flow's folder, so AvvioFlussoDiElaborazione
            // must have set CurrentPath first.
            String destinationFolder = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi);

            var serviceInput = new I.EstrazioneControlliDaServizioInput(destinationFolder, sourceFolder, isDebugMode);
            var serviceOutput = ServiceProvider.AmbienteService.EstrazioneControlliDaServizio(serviceInput);

            #region FlagPosPA_Oracle 
            bool flagPosPA_Oracle = false;
            // The flags file lives under CurrentPath, in the controls folder, then the UniEmens
            // subfolder, then the XML subfolder.
            string flagPosPA_OraclePath = Path.Combine(new[] { AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.Applicazione_NomeCartella_XML, ConfigurazioniWorkspace.NomeFile_XML_Flags });
            // If the file or the WS_PosPA_Oracle node is missing, the flag stays false.
            if (System.IO.File.Exists(flagPosPA_OraclePath))
            {
                var fpPosPA = new XPathDocument(flagPosPA_OraclePath);
                var nav_fpPosPA = fpPosPA.CreateNavigator();
                var wsFlagPosPA = nav_fpPosPA.SelectSingleNode("/RootCall/WS_PosPA_Oracle");
                if (wsFlagPosPA != null)
                    flagPosPA_Oracle = Convert.ToBoolean(wsFlagPosPA.Value);

            }
            #endregion

            return GetResponse(new FlagResponse()
            {
                Flag = flagPosPA_Oracle
            });
        }

        [HttpGet("[action]")]
        public ResponseModel<ResponseBase> AnalisiEOttimizzazioneFiles()
        {
            #region XSLT
            // The Emens flag picks which controls subfolder to use. When Emens is true, the XSLT
            // folder is CurrentPath, then the controls folder, then the Emens subfolder, then the
            // XSLT subfolder. When it is false, the UniEmens subfolder takes the place of the
            // Emens one.
            string xslInputFolder = AppData.FlagModel.Emens
                ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens, ConfigurazioniWorkspace.Applicazione_NomeCartella_XSLT)
                : Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.Applicazione_NomeCartella_XSLT);

            // This path is the same as the one above, but without the final XSLT subfolder.
            string xslInputPath = AppData.FlagModel.Emens
                ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens)
                : Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens);

            // The work folder under CurrentPath is passed to the service as the script folder.
            string scriptFolder = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder);

            var serviceInput = new I.AnalisiEOttimizzazioneFilesInput(AppData.CurrentPath, xslInputPath, ConfigurazioniWorkspace.NomeFile_XSLT_Employee, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, scriptFolder, xslInputFolder);
            var serviceOutput = ServiceProvider.AmbienteService.AnalisiEOttimizzazioneFiles(serviceInput);

            // The ScriptDLL produced by the service is kept in AppData for the later validation
            // steps. AvvioFlussoDiElaborazione resets it to null.
            AppData.ScriptDLL = serviceOutput.ScriptDLL;

            #endregion

            return GetResponse<ResponseBase>(null);
        }
    }
}
