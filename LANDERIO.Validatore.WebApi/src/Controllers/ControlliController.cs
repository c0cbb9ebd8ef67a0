using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Services.ControlliService.IO;
using LANDERIO.Validatore.WebApi.Model;
using Microsoft.AspNetCore.Mvc;

namespace LANDERIO.Validatore.WebApi.Controllers
{
	[Produces("application/json")]
	[Route("api/[controller]")]
	public class ControlliController : BaseApiController
	{
		public ControlliController(AppData appData, ConfigurazioniWorkspace configurazioniWorkspace, ILogger logger):base(appData, configurazioniWorkspace, logger)
		{ }

		/// <summary>
		/// Trasforma il file caricato dall utente nel file TCTL
		/// </summary>
		/// <returns></returns>
		/// <response code="200">Trasformazione effettuata con successo</response>
		/// <response code="400">Errore servizio di trasformazione TCTL</response>
		[HttpPost("[action]")]
		public ResponseModel TrasformazioneTCTL()
		{
			var xsltFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, AppData.FlagModel.Emens? "EMens_TCTL.xslt" : "UNIEMENS_TCTL.xslt");
			var TCTLFile = Path.Combine(AppData.CurrentPath, "TCTLResult.xml");
			var input = new TrasformazioneTCTLInput(AppData.XMLInput, xsltFile, TCTLFile, AppData.ScriptDLL, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace);
			var response = ServiceProvider.ControlliService.TrasformazioneTCTL(input);
			AppData.TCTLFile = response.OutputTCTLFile;
			return GetResponse();
		}

		/// <summary>
		/// Valida il file IN tramite lo schema XSD alla versione corretta.
		/// </summary>
		/// <returns></returns>
		/// <response code="200">Validazione effettuata con successo</response>
		/// <response code="400">Errore durante la validazione dello schema</response>
		[HttpGet("[action]")]
		public ResponseModel<ValidazioneSchemaResponse> ValidazioneSchemaIN()
		{
			string pathXSDFile = string.Empty;
			string nomeXSDFile = string.Empty;
			string cartella = string.Empty;

			cartella = (AppData.FlagModel.Emens ? ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens : ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens);
			nomeXSDFile = (AppData.FlagModel.Emens ? "EMens.xsd" : "UNIEMensInd.xsd");
			pathXSDFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, cartella, ConfigurazioniWorkspace.Applicazione_NomeCartella_XSD, nomeXSDFile);
			
            var input = new ValidazioneSchemaINInput(AppData.TCTLFile, pathXSDFile);
			var response = ServiceProvider.ControlliService.ValidazioneSchemaIN(input);
			return GetResponse(new ValidazioneSchemaResponse
			{
				ListaValidazioni = response.EsitoValidazione
			});
		}

		/// <summary>
		/// Esegue la verifica dei controlli estesi sul file
		/// </summary>
		/// <returns></returns>
		/// <response code="200">Controlli Estesi effettuati con succso</response>
		/// <response code="400">Errore durante la verifica dei controlli estesi</response>
		[HttpGet("[action]")]
		public ResponseModel VerificaControlliEstesi()
		{
			string pathDLLEmployee = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.Applicazione_NomeCartella_DIST, ConfigurazioniWorkspace.NomeFile_DLL_EmployeeDLL);
			string XSLTFile = AppData.FlagModel.Emens ? Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "EMens.xslt") : Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_WorkFolder, "UNIEMENS.xslt"); ;
			var logValFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.NomeFile_XML_LogVal);
			var indexControlloFile = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi, AppData.FlagModel.Emens ? ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEmens : ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliUniEmens, ConfigurazioniWorkspace.NomeFile_XML_Index);
			var cartellaControlliEstesi = Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ControlliEstesi);

			var input = new VerificaControlliEstesiInput(AppData.CCFile, logValFile, pathDLLEmployee, ConfigurazioniWorkspace.ENV_RuntimeDLLNamespace, AppData.ScriptDLL, XSLTFile, indexControlloFile, cartellaControlliEstesi);
			var response = ServiceProvider.ControlliService.VerificaControlliEstesi(input);
            AppData.LogValFile = response.LogValFile;
			return GetResponse();
		}

		/// <summary>
		/// Leggi File degli Errori Semantici
		/// </summary>
		/// <returns></returns>
		/// <response code="200">Lettura effettuata con successo</response>
		/// <response code="400">Errore durante la lettura dei Log</response>
		[HttpGet("[action]")]
		public ResponseModel<ErroriSemanticiResponse> LetturaErroriSemantici()
		{
			var input = new LetturaErroriSemanticiInput(AppData.LogValFile);
			var result = ServiceProvider.ControlliService.LetturaErroriSemantici(input);
			return GetResponse(new ErroriSemanticiResponse
			{
				ListaErrori = result.ListaErrori,
                OperazioneEseguita = result.OperazioneEseguita
			});
		}

		/// <summary>
		/// Forzatura degli Errori emersi durante l analisi semantica.
		/// </summary>
		/// <returns></returns>
		/// <response code="200">Forzatura riuscita.</response>
		/// <response code="400">Errore durante la forzatura degli errori semantici</response>
		[HttpGet("[action]")]
		public ResponseModel ForzaturaErroriSemantici()
		{
			var input = new ForzaturaErroriSemanticiInput(Path.Combine(AppData.CurrentPath, ConfigurazioniWorkspace.Applicazione_NomeCartella_ZIP), AppData.CCFile);
			var result = ServiceProvider.ControlliService.ForzaturaErroriSemantici(input);
            AppData.ForzatoFile = result.FileForzato;
			return GetResponse();
		}

		/// <summary>
		/// Esportazione in Excel degli errori di validazione
		/// </summary>
		/// <returns></returns>
		/// <response code="200">Esportazione effettuata con successo</response>
		/// <response code="400">Errore esportazione errori di validazione</response>
		[HttpPost("[action]")]
		public ResponseModel<EsportazioneFileErroriResponse> EsportazioneExcelErrori()
		{
			var input = new EsportazioneErroriInput(AppData.LogValFile, AppData.XMLInput);
			var result = ServiceProvider.ControlliService.EsportazioneExcelErrori(input);
			return GetResponse(new EsportazioneFileErroriResponse { File = result.File, Nome = result.Nome, Tipo = result.Tipo });
		}

		/// <summary>
		/// Esportazione in PDF degli errori di validazione
		/// </summary>
		/// <returns></returns>
		/// <response code="200">Esportazione effettuata con successo</response>
		/// <response code="400">Errore esportazione errori di validazione</response>
		[HttpPost("[action]")]
		public ResponseModel<EsportazioneFileErroriResponse> EsportazionePDFErrori()
		{
			var input = new EsportazioneErroriInput(AppData.LogValFile, AppData.XMLInput);
			var result = ServiceProvider.ControlliService.EsportazionePDFErrori(input);
			return GetResponse(new EsportazioneFileErroriResponse {  File = result.File, Nome = result.Nome, Tipo = result.Tipo });
		}
	}
}
