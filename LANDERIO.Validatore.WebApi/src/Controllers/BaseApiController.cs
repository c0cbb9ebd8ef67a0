/*
 * Gives derived API controllers shared plumbing: they pass in the application data, workspace
 * configuration and logger, and results are wrapped in response models. Each outcome combines
 * AppData.IdFlusso with the issues collected by the logger. File downloads are returned only when
 * the request's model state is valid.
 */
using System;
using System.Threading.Tasks;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.WebApi.Model;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace LANDERIO.Validatore.WebApi.Controllers
{
    public abstract class BaseApiController : Controller
    {
        internal AppData AppData { get; set; }
        internal ConfigurazioniWorkspace ConfigurazioniWorkspace { get; set; }
        internal ILogger WebApiLogger { get; set; }

        public BaseApiController(AppData appData, ConfigurazioniWorkspace configurazioniWorkspace, ILogger logger)
        {
            WebApiLogger = logger;
            AppData             = appData;
            ConfigurazioniWorkspace = configurazioniWorkspace;
        }

        /// <summary>
        /// The outcome reads AppData.IdFlusso and WebApiLogger.Issues at the moment of the call, so
        /// it reflects issues logged before it.
        /// </summary>
        protected ResponseModel<T> GetResponse<T>(T data) where T : class
        {
            return new ResponseModel<T>(data, new EsitoOperazione(AppData.IdFlusso, WebApiLogger.Issues));
        }
        protected ResponseModel<T> GetResponse<T>(T data, Exception e) where T : class
        {
            return new ResponseModel<T>(data, new EsitoOperazione(AppData.IdFlusso, WebApiLogger.Issues));
        }
        /// <summary>
        /// Builds the same kind of outcome as the generic overloads, but with no data payload.
        /// </summary>
        protected ResponseModel GetResponse()
        {
            return new ResponseModel(new EsitoOperazione(AppData.IdFlusso, WebApiLogger.Issues));
        }

        protected async Task<IActionResult> GetFileResponse(byte[] fileContent, string nomeFile, string tipoFile)
        {
            // If the model state is invalid, this returns an empty BadRequest. Otherwise it
            // returns the bytes, with tipoFile as the content type and nomeFile as the download
            // file name.
            if (ModelState.IsValid)
            {
                try
                {
                    return File(fileContent, tipoFile, nomeFile);
                }
                catch (Exception ex)
                {
                    return BadRequest();
                }
            }
            else
                return BadRequest();
        }
    }
}
