/*
 * Wraps Root.LogData reads and export in checks on the shared Root.Logger issue state. Each step
 * runs only while Root.Logger.Issues reports no blocking issues, and this code never clears that
 * state, so a blocking issue recorded before the call also skips the later steps.
 */
using LANDERIO.Validatore.Services.LogService.IO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDERIO.Validatore.Services.LogService {
    public class LogService : ILogService {
        public LetturaListaLogPerFlussoOutput LetturaListaLogPerFlusso(LetturaListaLogPerFlussoInput input) {
            LetturaListaLogPerFlussoOutput output = new LetturaListaLogPerFlussoOutput();

            output.ListaLogs = Root.LogData.LeggiListaLogPerFlusso(input.CurrentPath, input.IdLog, input.IdFlusso);

            // An empty result is only a warning here, and UltimoIdLog then keeps its default of 0.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.ListaLogs.Count == 0) {
                Root.Logger.ScriviLogWarning("La lettura lista log per flusso non ha restituito alcun valore");
            }

            if (!Root.Logger.Issues.ThereAreBlockingIssues && output.ListaLogs.Count > 0) {
                // The highest id read, whatever the order of the list. For example, entries 5, 6
                // and 7 give 7.
                output.UltimoIdLog = output.ListaLogs.Max(l => l.Id);
            }

            return output;
        }

        public EsportazioneLogOutput EsportazioneLog(EsportazioneLogInput input) {
            EsportazioneLogOutput output = new EsportazioneLogOutput();

            Root.Logger.ScriviLogInformativo($"Esportazione log");

            List<Common.Logging.LogModel> logs = Root.LogData.LeggiListaLog(input.CurrentPath, input.IdFlusso);

            // An empty list is logged as an error, and the export below runs only if no blocking
            // issue is reported after that.
            if (!Root.Logger.Issues.ThereAreBlockingIssues && logs.Count == 0) {
                Root.Logger.ScriviLogErrore("La lettura log non ha restituito alcun valore");
            }

            if (!Root.Logger.Issues.ThereAreBlockingIssues) {
                output.File = Root.LogData.EsportazioneLog(logs, input.File, input.PathDb);

                // File stays null when a blocking issue skips the export, and the closing message
                // then reports fallita.
                if (!Root.Logger.Issues.ThereAreBlockingIssues && output.File.Count() == 0) {
                    Root.Logger.ScriviLogErrore("L'esportazione log non ha restituito alcun valore");
                }
            }

            Root.Logger.ScriviLogInformativo($"Esportazione log {(Root.Logger.Issues.ThereAreBlockingIssues ? "fallita" : "eseguita")}");

            return output;
        }
    }
}
