/*
 * Declares persistence and reading of ErroriControlliModel lists, a step taking such a list with
 * zip and file paths, array deserialization from a file name, and two FileErrori exports.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Data.SQLite;

internal interface IDataErroriControlli
{
    bool PersistenzaErroriSemantici(IEnumerable<ErroriControlliModel> result);
    List<ErroriControlliModel> LetturaErroriSemantici();
    string ForzaturaErroriSemantici(List<ErroriControlliModel> listaErrori, string pathZip, string ccFile);
    ElaborazioneErrore[] DeserializzaErroriSemantici(string filename);
    FileErrori EsportazioneExcelErrori(string logVal);
    FileErrori EsportazionePDFErrori(string logVal, string input);
}
