/*
 * Declares XSD validation that returns ValidazioneModel lists. It also declares transformations
 * that take a stylesheet, a dynamic scriptDLL and a runtime DLL namespace, along with envelope and
 * counter generation.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Data.SQLite;

internal interface IDataTrasformazione
{
    /// <summary>
    /// isOut defaults to false, so callers validating output must pass true explicitly.
    /// </summary>
    List<ValidazioneModel> ValidazioneSchemaInOut(string file, string fileXSD, bool isOut = false);
    List<ValidazioneModel> ValidazioneEnvelope(string file, string fileXSD);
    string TrasformazioneXSLT(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace);
    string VisualizzaLogDistinta(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string RuntimeDLLNamespace);
    VersioneModel LeggiVersioneControlli(string path);
    /// <summary>
    /// The result is dynamic?, so callers must check for null and get no compile-time checking of
    /// its members.
    /// </summary>
    dynamic? AnalisiEOttimizzazioneFiles(string currentPath, string cartellaControlliAttuale, string workFolder, string folderDiOrigine,string employee, string xsltRuntimeDLL);
    string VerificaControlliEstesi(string ccFile, string logVal, string employeeDLL, string xsltRuntimeDLL, dynamic scriptDLL, string styleSheet, string indexPath, string rwCartellaControlliFlussoDenunce);
    /// <summary>
    /// timeStampRichiestaCCDMAG is nullable, so callers without that timestamp pass null.
    /// </summary>
    string GenerazioneEnvelope(string versioneSoftwareAttuale, string replaceFile, string ricevuta, string xsltRuntimeDLL, dynamic scriptDLL, string styleSheet, string indexPath, DateTime? timeStampRichiestaCCDMAG);
    string AggiuntaContatori(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace, string indexPath);
}
