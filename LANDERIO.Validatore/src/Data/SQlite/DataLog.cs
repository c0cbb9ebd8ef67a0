/*
 * Reads log rows for one flow id from a SQLite log database and exports a list of them as a
 * pipe-delimited .csv file. Both read methods build a parameterised query, run it through the
 * shared SqliteDatabase wrapper and map each row into a LogModel. While mapping, PulisciDaPercorsi
 * removes the caller's current path from each message. On any exception the read methods return an
 * empty list and log a warning instead of throwing. The export writes the file, reads its bytes
 * back and then copies the database file beside it under a timestamped name; any failure yields an
 * empty byte array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Data.SQlite;
using Microsoft.Data.Sqlite;

namespace LANDERIO.Validatore.Data.SQLite
{
    internal class DataLog : IDataLog
    {
        /// <summary>
        /// Database wrapper passed in through the constructor and used for every query, parameter
        /// and field read in this class.
        /// </summary>
        SqliteDatabase sqliteDatabase;

        public DataLog(SqliteDatabase sqliteDatabase)
        {
            this.sqliteDatabase = sqliteDatabase;
        }

        List<LogModel> IDataLog.LeggiListaLog(string currentPath, string idflusso)
        {
            var resList = new List<LogModel>();
            try
            {
                // Excludes rows whose CallerMethodName is 'LetturaListaLogPerFlusso'; with no
                // ORDER BY, rows come back in whatever order SQLite returns them.
                var sqlCommand = "SELECT * FROM log WHERE CallerMethodName <> 'LetturaListaLogPerFlusso' AND IdFlusso = @IdFlusso";

                List<SqliteParameter> sqlParameters = new()
                {
                    sqliteDatabase.CreateParameter("@IdFlusso", SqliteType.Text, idflusso)
                };

                using var dr = sqliteDatabase.ExecuteQueryForLog(sqlCommand, sqlParameters);
                while (dr.Read())
                {
                    var item = new LogModel
                    {
                        DateTime = sqliteDatabase.GetFieldValue<string>(dr, "DateTime", ""),
                        LogLevel = sqliteDatabase.GetFieldValue<long>(dr, "LogLevel", 0L),
                        CallerModule = sqliteDatabase.GetFieldValue<string>(dr, "CallerModule", ""),
                        CallerMethodName = sqliteDatabase.GetFieldValue<string>(dr, "CallerMethodName", ""),
                        CallerMethodParams = sqliteDatabase.GetFieldValue<string>(dr, "CallerMethodParams", ""),
                        Msg = PulisciDaPercorsi(sqliteDatabase.GetFieldValue<string>(dr, "Msg", ""), currentPath),
                        IdFlusso = sqliteDatabase.GetFieldValue<string>(dr, "IdFlusso", ""),
                        Id = sqliteDatabase.GetFieldValue<long>(dr, "Id", 0L)
                    };

                    resList.Add(item);
                }
            }
            catch (Exception exc)
            {
                // Discards rows mapped before the failure, so callers get either the full result
                // or an empty list, never a partial one.
                resList.Clear();
                Root.Logger.ScriviLogWarning("Errore nel recupero del log", exc);
            }

            return resList;
        }

        List<LogModel> IDataLog.LeggiListaLogPerFlusso(string currentPath, long id, string idflusso)
        {
            var resList = new List<LogModel>();
            try
            {
                // Keeps only rows with Id above the given id and LogLevel above 1, newest first,
                // capped at 25. For example, id 100 with 40 matching rows returns the 25 highest
                // Ids in descending order.
                var sqlCommand = "SELECT * FROM log WHERE CallerMethodName <> 'LetturaListaLogPerFlusso' AND IdFlusso = @IdFlusso AND Id > @Id AND LogLevel >1 ORDER BY Id DESC LIMIT 25";

                List<SqliteParameter> sqlParameters = new()
                {
                    sqliteDatabase.CreateParameter("@IdFlusso", SqliteType.Text, idflusso),
                    sqliteDatabase.CreateParameter("@Id", SqliteType.Integer, id)
                };

                using var dr = sqliteDatabase.ExecuteQueryForLog(sqlCommand, sqlParameters);
                while (dr.Read())
                {
                    var item = new LogModel
                    {
                        DateTime = sqliteDatabase.GetFieldValue<string>(dr, "DateTime", ""),
                        LogLevel = sqliteDatabase.GetFieldValue<long>(dr, "LogLevel", 0L),
                        CallerModule = sqliteDatabase.GetFieldValue<string>(dr, "CallerModule", ""),
                        CallerMethodName = sqliteDatabase.GetFieldValue<string>(dr, "CallerMethodName", ""),
                        CallerMethodParams = sqliteDatabase.GetFieldValue<string>(dr, "CallerMethodParams", ""),
                        Msg = PulisciDaPercorsi(sqliteDatabase.GetFieldValue<string>(dr, "Msg", ""), currentPath),
                        IdFlusso = sqliteDatabase.GetFieldValue<string>(dr, "IdFlusso", ""),
                        Id = sqliteDatabase.GetFieldValue<long>(dr, "Id", 0L)
                    };

                    resList.Add(item);
                }
            }
            catch (Exception exc)
            {
                // As in the full read, a failure part-way through yields an empty list rather than
                // the rows already read.
                resList.Clear();
                Root.Logger.ScriviLogWarning("Errore nel recupero del log", exc);
            }

            return resList;
        }

        byte[] IDataLog.EsportazioneLog(List<LogModel> listaLog, string percorsoDiSalvataggio, string logDb)
        {
            var fileBytes = new byte[0];

            try
            {
                // Contains matches anywhere in the path, so "out.csv.bak" keeps its name while
                // "report" becomes "report.csv".
                if (!percorsoDiSalvataggio.Contains(".csv"))
                {
                    percorsoDiSalvataggio = percorsoDiSalvataggio + ".csv";
                }
                
                // Removing an existing file means the export always replaces earlier content
                // rather than appending to it.
                if (File.Exists(percorsoDiSalvataggio))
                {
                    File.Delete(percorsoDiSalvataggio);
                }

                using (var outputfile = new StreamWriter(percorsoDiSalvataggio))
                {
                    outputfile.WriteLine("DateTime|LogLevel|CallerModule|CallerMethodName|CallerMethodParams|Msg|IdFlusso|Id");

                    for (int i = 0; i < listaLog.Count; i++)
                    {
                        // Fields are joined with '|' and no quoting, so a '|' inside Msg or
                        // CallerMethodParams shifts the columns on that line.
                        var dato = $"{listaLog[i].DateTime}|{listaLog[i].LogLevel}|{listaLog[i].CallerModule}|{listaLog[i].CallerMethodName}|{listaLog[i].CallerMethodParams}|{listaLog[i].Msg}|{listaLog[i].IdFlusso}|{listaLog[i].Id}";

                        outputfile.WriteLine(dato);
                    }
                }

                // Runs after the using block has disposed the writer, so all buffered lines are
                // flushed before the bytes are read.
                fileBytes = File.ReadAllBytes(percorsoDiSalvataggio);

                //copia il file log.db
                var logDbDestinazione = Path.Combine(Path.GetDirectoryName(percorsoDiSalvataggio), $"Log{DateTime.Now:yyyy-MM-ddTHH-mm-ss}.db");
                // Copies without overwrite, so a second export within the same second throws
                // IOException. The CSV bytes already read are then replaced by an empty array.
                File.Copy(logDb, logDbDestinazione);
            }
            catch (IOException exc)
            {
                // Both handlers return an empty array; only the logged message differs between I/O
                // and other errors.
                fileBytes = new byte[0];
                Root.Logger.ScriviLogErrore("Impossibile creare il file nel percorso desiderato", exc);
            }
            catch (Exception exc)
            {
                fileBytes = new byte[0];
                Root.Logger.ScriviLogErrore("Errore imprevisto durante la creazione del file ", exc);
            }

            return fileBytes;
        }

        private string PulisciDaPercorsi(string messaggio, string stringaDaSostituire)
        {
            if (!string.IsNullOrWhiteSpace(messaggio) && !string.IsNullOrWhiteSpace(stringaDaSostituire))
            {
                // Replaces every occurrence with a single backslash. With a current path of
                // "C:\app\", the message "C:\app\data\x.db" becomes "\data\x.db".
                return messaggio.Replace(stringaDaSostituire, @"\");
            }

            // A null or blank message, or a blank path to strip, returns the message unchanged.
            return messaggio;
        }
    }
}
