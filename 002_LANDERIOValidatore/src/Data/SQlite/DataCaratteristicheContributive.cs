// TEMP placeholder: replaced by branch cc
using System.Data;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Data.SQlite;
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Data.SQLite
{
    internal class DataCaratteristicheContributive : IDataCaratteristicheContributive
    {
        public DataCaratteristicheContributive(SqliteDatabase sqliteDatabase) { }
        public CCData[] EstrazioneMatricoleEmens(string xmlInput) => throw new NotImplementedException();
        public CCData[] EstrazioneMatricolePosContributive(string xmlInput) => throw new NotImplementedException();
        public DatiDMA EstrazioneAziendePosPa(string rwPercorsoControlliBase, string aziendeStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput) => throw new NotImplementedException();
        public DataSet EstrazioneMatricolePosAgri(string rwPercorsoControlliBase, string aziendeStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput, string carContr_DMAG_DS) => throw new NotImplementedException();
        public DataSet EstrazioneMatricolePosSportSpet(string xmlInput) => throw new NotImplementedException();
        public List<CCModel> LetturaCCEmens(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl) => throw new NotImplementedException();
        public List<CCModel> LetturaCCPosContributive(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl) => throw new NotImplementedException();
        public ControlliEstesi_DLL.WS_CC.VerificaAnagraficaExLANNOVANResult LetturaVerificaTrasmissibilitaPosPa(Azienda[] Aziende, string endpointUrl, ConfigurazioniModel configurazioniModel) => throw new NotImplementedException();
        public CCPosPaResponseModel LetturaCCPosPa(Azienda[] listaAziende, ConfigurazioniModel impostazioniApplicazione, string endpointUrl) => throw new NotImplementedException();
        public CCModel LeggiCaratteristicaPosContributivaArchiviata(string matricola, string annoMese, TipiCC tipoCC) => throw new NotImplementedException();
        public CCPosPaModel LeggiCaratteristicaPosPaArchiviata(string CDAzienda, string annoMeseDenuncia, string PRGAzienda) => throw new NotImplementedException();
        public CCPosPaModel LeggiCaratteristicaPosPaEnteAppArchiviata(string CDAzienda, string annoMeseDenuncia, string PRGAzienda, string CFAziendaEnteApp, string PRGAziendaEnteApp) => throw new NotImplementedException();
        public List<CCModel> PersistenzaCCEmens(IEnumerable<CCModel> result) => throw new NotImplementedException();
        public List<CCModel> PersistenzaCCPosContributive(IEnumerable<CCModel> result) => throw new NotImplementedException();
        public List<CCPosPaModel> PersistenzaCCPosPa(IEnumerable<CCPosPaModel> result) => throw new NotImplementedException();
        public string ArricchimentoEmens(string zipFolder, string tctlFile) => throw new NotImplementedException();
        public string ArricchimentoCCPosContributive(string zipFolder, string tctlFile) => throw new NotImplementedException();
        public string ArricchimentoCCConXSLT(string rwPercorsoControlliBase, string inserimentoConXSLTStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput, string xmlOutput) => throw new NotImplementedException();
        public string ArricchimentoCCPosPa(string zipFolder, string tctlFile) => throw new NotImplementedException();
        public bool PersistenzaCCPosAgri(IEnumerable<PosAgriModel> listaCCPosAgri) => throw new NotImplementedException();
        public bool PersistenzaCCPosSportSpet(List<PosSportSpetModel> listaCcPosSportSpet) => throw new NotImplementedException();
        public PosAgriModel ConvertiInModelloPosAgri(DataRow riga) => throw new NotImplementedException();
        public PosSportSpetModel ConvertiInModelloPosSportSpet(DataRow riga) => throw new NotImplementedException();
        public byte[] EsportazioneCsvCCEmens(List<CCModel> listaCC, string percorsoDiSalvataggio) => throw new NotImplementedException();
        public byte[] EsportazioneCsvCCPosContributive(List<CCModel> listaCC, string percorsoDiSalvataggio) => throw new NotImplementedException();
        public byte[] EsportazioneCsvCCPosAgri(List<PosAgriModel> listaCCPosAgri, string percorsoDiSalvataggio) => throw new NotImplementedException();
        public byte[] EsportazioneCsvCCPosSportSpet(List<PosSportSpetModel> listaCCPosSportSpet, string percorsoDiSalvataggio) => throw new NotImplementedException();
        public byte[] EsportazioneCsvCCPosPa(List<CCPosPaModel> listaCC, string percorsoDiSalvataggio) => throw new NotImplementedException();
    }
}
