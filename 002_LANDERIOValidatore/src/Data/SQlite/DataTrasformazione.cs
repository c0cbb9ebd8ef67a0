// TEMP placeholder: replaced by branch trasf
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Data.SQlite;

namespace LANDERIO.Validatore.Data.SQLite
{
    internal class DataTrasformazione : IDataTrasformazione
    {
        public DataTrasformazione(SqliteDatabase sqliteDatabase) { }
        public List<ValidazioneModel> ValidazioneSchemaInOut(string file, string fileXSD, bool isOut = false) => throw new NotImplementedException();
        public List<ValidazioneModel> ValidazioneEnvelope(string file, string fileXSD) => throw new NotImplementedException();
        public string TrasformazioneXSLT(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace) => throw new NotImplementedException();
        public string VisualizzaLogDistinta(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string RuntimeDLLNamespace) => throw new NotImplementedException();
        public VersioneModel LeggiVersioneControlli(string path) => throw new NotImplementedException();
        public dynamic AnalisiEOttimizzazioneFiles(string currentPath, string cartellaControlliAttuale, string workFolder, string folderDiOrigine, string employee, string xsltRuntimeDLL) => throw new NotImplementedException();
        public string VerificaControlliEstesi(string ccFile, string logVal, string employeeDLL, string xsltRuntimeDLL, dynamic scriptDLL, string styleSheet, string indexPath, string rwCartellaControlliFlussoDenunce) => throw new NotImplementedException();
        public string GenerazioneEnvelope(string versioneSoftwareAttuale, string replaceFile, string ricevuta, string xsltRuntimeDLL, dynamic scriptDLL, string styleSheet, string indexPath, DateTime? timeStampRichiestaCCDMAG) => throw new NotImplementedException();
        public string AggiuntaContatori(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace, string indexPath) => throw new NotImplementedException();
    }
}
