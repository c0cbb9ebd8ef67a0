/*
 * Exposes the contribution-characteristics (CC) workflow as static methods, and every method
 * forwards its arguments unchanged to the matching method of Root.CaratteristicheContributiveData
 * and returns that result. The types link the stages in order. Extraction turns an XML input into
 * matricola arrays, DataSets or DatiDMA. Reading sends matricole or aziende to a web-service
 * endpoint with the application settings. Persistence stores the resulting models. Enrichment
 * works on a zip folder and a file name.
 */
using System.Collections.Generic;
using System.Data;

using ControlliEstesi_DLL.WS_CC;
using LANDERIO.Validatore.Data.SQLite;
using LANDERIO.Validatore.Entities;


namespace LANDERIO.Validatore.Business;

public class CCBusiness {

	#region Estrazioni matricole
	internal static CCData[] EstrazioneMatricoleEmens(string xmlInputFile) => Root.CaratteristicheContributiveData.EstrazioneMatricoleEmens(xmlInputFile);
	internal static CCData[] EstrazioneMatricolePosContributive(string xmlInputFile) => Root.CaratteristicheContributiveData.EstrazioneMatricolePosContributive(xmlInputFile);
	internal static DataSet EstrazioneMatricolePosSportSpet(string xmlInputFile) => Root.CaratteristicheContributiveData.EstrazioneMatricolePosSportSpet(xmlInputFile);
	/// <summary>
	/// The dynamic scriptDLL is bound only at run time, so a missing member on it fails only when
	/// the data layer calls it, not at compile time.
	/// </summary>
	internal static DatiDMA EstrazioneAziendePosPa(
		string percorsoControlliBase,
		string aziendeStylesheet,
		string runtimeDLLNamespace,
		dynamic scriptDLL,
		string xmlInput) => Root.CaratteristicheContributiveData.EstrazioneAziendePosPa(percorsoControlliBase, aziendeStylesheet, runtimeDLLNamespace, scriptDLL, xmlInput);
	/// <summary>
	/// Same stylesheet and script pass-through as EstrazioneAziendePosPa, plus carContr_DMAG_DS,
	/// which is handed on untouched.
	/// </summary>
	internal static DataSet EstrazioneMatricolePosAgri(
		string percorsoControlliBase,
		string posAgriStylesheet,
		string runtimeDLLNamespace,
		dynamic scriptDLL,
		string xmlInput,
		string carContr_DMAG_DS) => Root.CaratteristicheContributiveData.EstrazioneMatricolePosAgri(percorsoControlliBase, posAgriStylesheet, runtimeDLLNamespace, scriptDLL, xmlInput, carContr_DMAG_DS);
	#endregion

	#region Lettura / Recupero caratteristiche contributive da WS
	/// <summary>
	/// Takes the CCData[] produced by EstrazioneMatricoleEmens, and its List&lt;CCModel&gt; result
	/// is the input type of PersistenzaCCEmens.
	/// </summary>
	internal static List<CCModel> LetturaCCEmens(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl) => Root.CaratteristicheContributiveData.LetturaCCEmens(listaMatricole, impostazioniApplicazione, endpointUrl);
	internal static List<CCModel> LetturaCCPosContributive(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl) => Root.CaratteristicheContributiveData.LetturaCCPosContributive(listaMatricole, impostazioniApplicazione, endpointUrl);
	/// <summary>
	/// The PosPa flow reads by Azienda[] rather than CCData[] and returns a response model, while
	/// its persistence step takes CCPosPaModel items.
	/// </summary>
	internal static CCPosPaResponseModel LetturaCCPosPa(Azienda[] listaAziende, ConfigurazioniModel impostazioniApplicazione, string endpointUrl) => Root.CaratteristicheContributiveData.LetturaCCPosPa(listaAziende, impostazioniApplicazione, endpointUrl);
	#endregion

	#region Peristenza caratteristiche contributive
	internal static List<CCModel> PersistenzaCCEmens(List<CCModel> listaCCModel) => Root.CaratteristicheContributiveData.PersistenzaCCEmens(listaCCModel);
	internal static List<CCModel> PersistenzaCCPosContributive(List<CCModel> listaCCModel) => Root.CaratteristicheContributiveData.PersistenzaCCPosContributive(listaCCModel);
	internal static List<CCPosPaModel> PersistenzaCCPosPa(List<CCPosPaModel> listaCCModel) => Root.CaratteristicheContributiveData.PersistenzaCCPosPa(listaCCModel);

	#endregion

	#region AI
	/// <summary>
	/// Both enrichment methods return a string computed entirely by the data layer.
	/// </summary>
	internal static string ArricchimentoCCPosContributive(string zipFolder, string tCTLFile) => Root.CaratteristicheContributiveData.ArricchimentoCCPosContributive(zipFolder, tCTLFile);
	internal static string ArricchimentoCCPosPa(string zipFolder, string tCTLFile) => Root.CaratteristicheContributiveData.ArricchimentoCCPosPa(zipFolder, tCTLFile);
	#endregion


}
