/*
 * Wraps the rest of the request pipeline so that any unhandled exception is logged. If the
 * response has not started yet, it is replaced with a JSON error body and status 500. If the
 * response has already started, the exception is logged as critical and rethrown instead. The
 * logger's Issues collection is read to build the error body and is cleared in the finally block
 * on every path, including success.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LANDERIO.Validatore.WebApi.Model;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using LANDERIO.Validatore.Common.Logging;

namespace LANDERIO.Validatore.WebApi.AOP
{
    /// <summary>
    /// Intercetta eventuali eccezioni non gestite all’interno dell’applicazione Web API
    /// </summary>
    public class AOPExceptionMiddleware
    {
        private readonly RequestDelegate _next;

        private readonly ILogger _logger;

        public AOPExceptionMiddleware(RequestDelegate next, ILogger logger)
        {
            _next = next ?? throw new ArgumentNullException(nameof(next));
            _logger = logger;
        }

        public async Task Invoke(HttpContext context)
        {
            try
            {
                await _next.Invoke(context);
            }
            catch (Exception e)
            {
                _logger.ScriviLogEccezione("Generata fatale", e);

                // Once the response has started, its status code and headers can no longer be
                // changed, so rethrowing is the only remaining way to signal the failure.
                if (context.Response.HasStarted)
                {
                    _logger.ScriviLogCritico("Errore FATALE", e);
                    throw;
                }

                string UserMessage = string.Empty;
                // Matching is on the exact full type name, so subclasses such as
                // ArgumentNullException do not match their base case and fall through to the
                // default message.
                switch (e.GetType().FullName)
                {
                    case "System.IO.FileNotFoundException":
                        // The cast cannot fail here, because the type name matched exactly.
                        UserMessage = $"File {((FileNotFoundException)e).FileName} non trovato";
                        break;

                    case "System.NullReferenceException":
                        UserMessage = "Errore critico di sistema, consultare i log o contattare il supporto tecnico.";
                        break;

                    case "System.ArgumentException":
                        UserMessage = "Errore critico di sistema, consultare i log o contattare il supporto tecnico.";
                        break;

                    case "Microsoft.Data.Sqlite.SqliteException":
                        UserMessage = "Errore di comunicazione con il DataBase, riprovare oppure contattare il supporto tecnico.";
                        break;

                    default:
                        UserMessage = "Errore critico di sistema, consultare i log o contattare il supporto tecnico.";
                        break;
                }

                // UserMessage is passed only to the logger; the body below carries the logger's
                // IdFlusso and Issues, not this string directly.
                _logger.ScriviLogCritico("Errore FATALE: " + UserMessage, e);

                ResponseModel responseModel = new ResponseModel
                {
                    IsError = true,
                    Esito = new EsitoOperazione(_logger.IdFlusso, _logger.Issues)
                };

                string jsonResult = JsonConvert.SerializeObject(responseModel);
                context.Response.StatusCode = StatusCodes.Status500InternalServerError;
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(jsonResult);
            }
            finally
            {
                // This also runs after a rethrow, so issues recorded during this request never
                // remain in the shared logger instance.
                _logger.Issues.Clear();
            }
        }
    }
}
