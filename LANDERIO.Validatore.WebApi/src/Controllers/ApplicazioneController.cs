/*
 * Exposes HTTP actions for the application itself: reading and saving settings, checking for a new
 * software version and installing it, testing connectivity, downloading a proxy script, and
 * reading server messages. Each action wraps an ApplicazioneService call, using the password and
 * paths kept in AppData and the URLs from ConfigurazioniWorkspace. VerificaVersioneSoftware stores
 * the installer URL that ScaricaNuovaVersioneSoftware then uses. The saved password is reused by
 * most remote calls.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.WebApi.Model;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;

using I = LANDERIO.Validatore.Services.ApplicazioneService.IO;

namespace LANDERIO.Validatore.WebApi.Controllers
{
    /// <summary>
    /// Web Api Controller per la gestione dell'applicazione.
    /// </summary>
    [Produces("application/json"),
    Route("api/[controller]")]
    public class ApplicazioneController : BaseApiController
    {
        /// <summary>
        /// Takes the shared AppData, the workspace configuration and the logger, and passes all
        /// three to BaseApiController.
        /// </summary>
        public ApplicazioneController(
            AppData appData,
            ConfigurazioniWorkspace configurazioniWorkspace,
            ILogger logger)
            : base(appData, configurazioniWorkspace, logger)
        {
        }

        [HttpGet("[action]")]
        public ResponseModel<ImpostazioniApplicazioneResponse> LetturaImpostazioniApplicazione()
        {
            var serviceInput = new I.LetturaImpostazioniApplicazioneInput(AppData.Password);
            var serviceOutput = ServiceProvider.ApplicazioneService.LetturaImpostazioniApplicazione(serviceInput);

            return GetResponse(new ImpostazioniApplicazioneResponse()
            {
                ImpostazioniApplicazione = serviceOutput.ConfigurazioniModel
            });
        }

        [HttpPost("[action]")]
        public ResponseModel<PersistenzaImpostazioniApplicazioneResponse> PersistenzaImpostazioniApplicazione([FromBody]AggiornaConfigurazioniRequest request)
        {
            var serviceInput = new I.PersistenzaImpostazioniApplicazioneInput(request.ConfigurazioniModel);
            var serviceOutput = ServiceProvider.ApplicazioneService.PersistenzaImpostazioniApplicazione(serviceInput);

            if (serviceOutput.OperazioneEseguita)
            {
                // The in-memory password changes only after the service confirms the save. A
                // failed save leaves the old password in place for later remote calls.
                AppData.Password = request.ConfigurazioniModel.Password;
            }

            return GetResponse(new PersistenzaImpostazioniApplicazioneResponse()
            {
                OperazioneEseguita = serviceOutput.OperazioneEseguita
            });
        }

        [HttpGet("[action]")]
        public ResponseModel<InfoVersioneSoftwareResponse> LetturaInfoVersioneSoftware()
        {
            // Keeps the messages URL up to and including its last '/', then appends the index file
            // name. For example, a value ending in "/area/msg.aspx" yields ".../area/" followed by
            // that name. If the URL has no '/', LastIndexOf returns -1, the substring is empty,
            // and only the file name is left.
            string IndexURL = (ConfigurazioniWorkspace.ENV_UrlAreaMessaggi.Substring(0, ConfigurazioniWorkspace.ENV_UrlAreaMessaggi.LastIndexOf("/") + 1)) + ConfigurazioniWorkspace.NomeFile_XML_Index;
            // Builds a new VersioneOS instead of reading AppData.OS, so this action works even if
            // PreparazioneAmbienteDiLavoro has not run.
            VersioneOS versioneOS = new VersioneOS();
            var serviceInput = new I.LetturaInfoVersioneSoftwareInput(ConfigurazioniWorkspace.ENV_UrlDistribuzioniSoftware, IndexURL, AppData.Password, versioneOS);
            var serviceOutput = ServiceProvider.ApplicazioneService.LetturaInfoVersioneSoftware(serviceInput);

            return GetResponse(new InfoVersioneSoftwareResponse()
            {
                Versione = serviceOutput.Versione,
                SistemaOperativo = serviceOutput.SistemaOperativo,
                VersioneControlliSoftware = serviceOutput.VersioneControlliSoftware,
                DataAggiornamento = serviceOutput.DataAggiornamento
            });
        }

        [HttpGet("[action]")]
        public ResponseModel<VerificaVersioneSoftwareResponse> VerificaVersioneSoftware()
        {
            var serviceInput = new I.VerificaVersioneSoftwareInput(ConfigurazioniWorkspace.ENV_UrlDistribuzioniSoftware, AppData.Password, AppData.OS);
            var serviceOutput = ServiceProvider.ApplicazioneService.VerificaVersioneSoftware(serviceInput);
            // The installer URL is kept in AppData for ScaricaNuovaVersioneSoftware, which should
            // run after this action.
            AppData.UrlInstaller = serviceOutput.UrlInstaller;

            return GetResponse(new VerificaVersioneSoftwareResponse(serviceOutput));
        }

        [HttpGet("[action]")]
        public ResponseModel<NuovaVersioneSoftwareResponse> ScaricaNuovaVersioneSoftware()
        {
            // The download goes into the update folder under the current flow path.
            string destinationFolder = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_Update);
            var serviceInput = new I.ScaricaNuovaVersioneSoftwareInput(ConfigurazioniWorkspace.ENV_UrlDistribuzioniSoftware, AppData.Password, AppData.UrlInstaller, destinationFolder, AppData.OS);
            var serviceOutput = ServiceProvider.ApplicazioneService.ScaricaNuovaVersioneSoftware(serviceInput);

            var response = new NuovaVersioneSoftwareResponse()
            {
                DownloadEffettuato = false,
                InstallazioneAvviata = false,
            };

            // An empty or null downloaded path means nothing was downloaded, and both flags stay
            // false.
            if (!string.IsNullOrEmpty(serviceOutput.PercorsoFileScaricato))
            {
                response.DownloadEffettuato = true;

                var serviceInputInstallazione = new I.InstallaNuovaVersioneSoftwareInput()
                {
                    PercorsoFileEseguibile = serviceOutput.PercorsoFileScaricato,
                };
                // On Windows the service launches the installer. On Linux the file's bytes and
                // name are returned to the client and no installation starts. On any other OS only
                // DownloadEffettuato is set.
                if (AppData.OS.IsWindows)
                {
                    var serviceOutputInstallazione = ServiceProvider.ApplicazioneService.AvviaInstallazioneNuovaVersioneSoftware(serviceInputInstallazione);
                    response.InstallazioneAvviata = serviceOutputInstallazione.InstallazioneAvviata;
                }
                else if (AppData.OS.IsLinux)
                {
                    response.FileInstallazione = System.IO.File.ReadAllBytes(serviceOutput.PercorsoFileScaricato);
                    response.NomeFile = Path.GetFileName(serviceOutput.PercorsoFileScaricato);
                    response.InstallazioneAvviata = false;
                }
            }

            return GetResponse(response);
        }

        [HttpGet("[action]")]
        public ResponseModel<VerificaConnessioneInternetResponse> VerificaConnessioneInternet()
        {
            var serviceInput = new I.VerificaConnessioneInternetInput(ConfigurazioniWorkspace.ENV_UrlDistribuzioniSoftware, AppData.Password);
            var serviceOutput = ServiceProvider.ApplicazioneService.VerificaConnessioneInternet(serviceInput);

            return GetResponse(new VerificaConnessioneInternetResponse()
            {
                ConnessionePresente = serviceOutput.ConnessionePresente
            });
        }

        [HttpPost("[action]")]
        public ResponseModel<LetturaScriptProxyResponse> LetturaScriptProxy([FromBody]LetturaScriptProxyRequest request)
        {
            // The proxy script is saved under CurrentPath, in the folder named by
            // ENV_ScriptProxyPath.
            string destinationFolder = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.ENV_ScriptProxyPath);
            var serviceInput = new I.LetturaScriptProxyInput(request.ScriptProxyUrl, destinationFolder);
            var serviceOutput = ServiceProvider.ApplicazioneService.LetturaScriptProxy(serviceInput);

            return GetResponse(new LetturaScriptProxyResponse()
            {
                ScriptProxyPath = serviceOutput.ScriptProxyPath
            });
        }

        [HttpGet("[action]")]
        public ResponseModel<MessaggiResponse> LetturaListaMessaggi()
        {
            // Messages are requested from the controls service URL and filtered by the application
            // id and message type in the configuration.
            var serviceInput = new I.LetturaListaMessaggiInput(AppData.Password, ConfigurazioniWorkspace.ENV_UrlControlli, ConfigurazioniWorkspace.Messaggi_IdApplicazione, ConfigurazioniWorkspace.Messaggi_Tipo);
            var serviceOutput = ServiceProvider.ApplicazioneService.LetturaListaMessaggi(serviceInput);

            return GetResponse(new MessaggiResponse()
            {
                ListaMessaggi = serviceOutput.ListaMessaggi
            });
        }
    }
}
