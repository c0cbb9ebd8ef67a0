/*
 * Declares several groups of operations: extraction of CCData arrays, DataSets or a DatiDMA from
 * XML input, reads of CC records against an endpoint URL, archived lookups, Arricchimento steps
 * over zip and file paths, and CSV exports. The CCData arrays from the first two extraction
 * methods are the type that LetturaCCEmens and LetturaCCPosContributive accept. Their
 * List<CCModel> results fit the IEnumerable<CCModel> that the matching persistence methods take.
 */
using ControlliEstesi_DLL;

using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;

using System.Data;

namespace LANDERIO.Validatore.Data.SQLite;

internal interface IDataCaratteristicheContributive
{
    CCData[] EstrazioneMatricoleEmens(string xmlInput);
    CCData[] EstrazioneMatricolePosContributive(string xmlInput);
    /// <summary>
    /// scriptDLL is dynamic, so any member an implementation uses on it is bound only at run time,
    /// and a mismatch fails then rather than at compile time. The same holds for
    /// EstrazioneMatricolePosAgri and ArricchimentoCCConXSLT.
    /// </summary>
    DatiDMA EstrazioneAziendePosPa(string rwPercorsoControlliBase, string aziendeStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput);
    /// <summary>
    /// Returns a DataSet. ConvertiInModelloPosAgri accepts one DataRow at a time and yields
    /// PosAgriModel, the element type that PersistenzaCCPosAgri takes.
    /// </summary>
    DataSet EstrazioneMatricolePosAgri(string rwPercorsoControlliBase,string aziendeStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput, string carContr_DMAG_DS);
    DataSet EstrazioneMatricolePosSportSpet(string xmlInput);
    List<CCModel> LetturaCCEmens(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl);
    List<CCModel> LetturaCCPosContributive(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl);
    ControlliEstesi_DLL.WS_CC.VerificaAnagraficaExLANNOVANResult LetturaVerificaTrasmissibilitaPosPa(Azienda[] Aziende, string endpointUrl, ConfigurazioniModel configurazioniModel);
    CCPosPaResponseModel LetturaCCPosPa(Azienda[] listaAziende, ConfigurazioniModel impostazioniApplicazione, string endpointUrl);
    /// <summary>
    /// The TipiCC argument selects the kind of archived record. The two PosPa lookups take company
    /// keys instead, and the EnteApp variant adds a second CF and PRG pair.
    /// </summary>
    CCModel LeggiCaratteristicaPosContributivaArchiviata(string matricola, string annoMese, TipiCC tipoCC);
    CCPosPaModel LeggiCaratteristicaPosPaArchiviata(string cfAzienda, string annoMeseDenuncia, string PRGAzienda);
    CCPosPaModel LeggiCaratteristicaPosPaEnteAppArchiviata(string cfAzienda, string annoMeseDenuncia, string PRGAzienda, string CFAziendaEnteApp, string PRGAziendaEnteApp);
    /// <summary>
    /// Returns List&lt;CCModel&gt;, unlike the PosAgri and PosSportSpet persistence methods, which
    /// return only bool.
    /// </summary>
    List<CCModel> PersistenzaCCEmens(IEnumerable<CCModel> result);
    List<CCModel> PersistenzaCCPosContributive(IEnumerable<CCModel> result);
    List<CCPosPaModel> PersistenzaCCPosPa(IEnumerable<CCPosPaModel> result);
    string ArricchimentoEmens(string zipFolder, string tctlFile);
    string ArricchimentoCCPosContributive(string zipFolder, string tctlFile);
    string ArricchimentoCCConXSLT(string rwPercorsoControlliBase, string inserimentoConXSLTStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput, string xmlOutput);
    string ArricchimentoCCPosPa(string zipFolder, string tctlFile);
    bool PersistenzaCCPosAgri(IEnumerable<PosAgriModel> listaCCPosAgri);
    bool PersistenzaCCPosSportSpet(List<PosSportSpetModel> listaCcPosSportSpet);
    PosAgriModel ConvertiInModelloPosAgri(DataRow riga);
    PosSportSpetModel ConvertiInModelloPosSportSpet(DataRow riga);
    /// <summary>
    /// Each CSV export takes a list and a save path and returns a byte array.
    /// </summary>
    byte[] EsportazioneCsvCCEmens(List<CCModel> listaCC, string percorsoDiSalvataggio);
    byte[] EsportazioneCsvCCPosContributive(List<CCModel> listaCC, string percorsoDiSalvataggio);
    byte[] EsportazioneCsvCCPosAgri(List<PosAgriModel> listaCCPosAgri, string percorsoDiSalvataggio);
    byte[] EsportazioneCsvCCPosSportSpet(List<PosSportSpetModel> listaCCPosSportSpet, string percorsoDiSalvataggio);
    byte[] EsportazioneCsvCCPosPa(List<CCPosPaModel> listaCC, string percorsoDiSalvataggio);
}
