/*
 * Declares reads of LogModel lists by path and idflusso, one also narrowed by a long id, plus
 * export to bytes.
 */
using LANDERIO.Validatore.Common.Logging;

namespace LANDERIO.Validatore.Data.SQLite;

internal interface IDataLog
{
    List<LogModel> LeggiListaLog(string currentPath, string idflusso);
    List<LogModel> LeggiListaLogPerFlusso(string currentPath, long id, string idflusso);
    byte[] EsportazioneLog(List<LogModel> listaLog, string percorsoDiSalvataggio, string pathDb);
}
