/*
 * Exposes two POST endpoints that read and export the log of the current flow, identified by the
 * flow id held in the shared AppData. When reading, AppData.IdLog is passed to the service and
 * then moved to the last returned id, so the next poll starts from that position.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Services.LogService.IO;
using LANDERIO.Validatore.WebApi.Model;
using Microsoft.AspNetCore.Mvc;

namespace LANDERIO.Validatore.WebApi.Controllers
{
	[Produces("application/json")]
	[Route("api/[controller]")]
	public class LogController : BaseApiController
	{
		public LogController(AppData appData, ConfigurazioniWorkspace configurazioniWorkspace, ILogger logger) : base(appData, configurazioniWorkspace, logger)
		{
		}

		/// <summary>
		/// Lettura del Log per l'aggiornamento delle barre di stato durante l'analisi
		/// </summary>
		/// <returns></returns>
		[HttpPost("[action]")]
		public ResponseModel<ListaLogPerFlussoResponse> LetturaListaLogPerFlusso()
		{
			var logService = ServiceProvider.LogService;
			var input = new LetturaListaLogPerFlussoInput(AppData.CurrentPath, AppData.IdFlusso, AppData.IdLog);
			var output = logService.LetturaListaLogPerFlusso(input);
			// An empty batch leaves IdLog unchanged, so a poll that finds no entries does not
			// overwrite the stored position with whatever UltimoIdLog holds then.
			if (output.ListaLogs.Count > 0)
				AppData.IdLog = output.UltimoIdLog;
			return GetResponse(new ListaLogPerFlussoResponse
			{
				ListaLogs = output.ListaLogs,
				UltimoIdLog = output.UltimoIdLog
			});
		}

		/// <summary>
		/// Esportazione del Log in un file di testo
		/// </summary>
		/// <returns></returns>
		[HttpPost("[action]")]
		public ResponseModel EsportazioneLog([FromBody] string file)
		{
			var output = new EsportazioneLogOutput();
			var logService = ServiceProvider.LogService;
			// The log database is a fixed Log.db under the per-user local application data folder,
			// not under the workspace's CurrentPath.
			var logDBFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ConfigurazioniWorkspace.Applicazione_NomeCartella, "Log.db");
			var input = new EsportazioneLogInput(AppData.CurrentPath, AppData.IdFlusso, file, logDBFile);
			output = logService.EsportazioneLog(input);
			return GetResponse();
		}
	}
}
