/*
 * Declares reading of logs for one flow and log export, each through its own IO types.
 */
using LANDERIO.Validatore.Services.LogService.IO;

namespace LANDERIO.Validatore.Services.LogService;

internal interface ILogService
{
    LetturaListaLogPerFlussoOutput LetturaListaLogPerFlusso(LetturaListaLogPerFlussoInput input);
    EsportazioneLogOutput EsportazioneLog(EsportazioneLogInput input);
}
