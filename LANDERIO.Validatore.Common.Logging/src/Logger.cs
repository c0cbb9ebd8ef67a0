/*
 * Writes leveled log rows into a SQLite file and keeps Error and Stop messages as Issues in
 * memory. The constructor creates the table through Configura before any write can run. Each
 * public write goes through Scrivi, which records issues, applies the level filter and inserts one
 * row on a fresh connection. TracciaExtXSLT fills Metodi while monitoring is on, and ScriviExtXSLT
 * flushes it as Debug rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Data.Sqlite;

namespace LANDERIO.Validatore.Common.Logging
{
    /// <summary>
    /// Implements ILogger. Every write method takes an optional exception that defaults to null.
    /// Rows go to the 'log' table of the database given to the constructor, from its level up;
    /// errors also become Issues.
    /// </summary>
    public class Logger : ILogger
    {
        private readonly string connectionString;
        /// <summary>
        /// Minimum level number written to the database: 0 or 1 keeps every row, 5 keeps only Stop
        /// rows.
        /// </summary>
        private readonly int livello;

        public string IdFlusso { get; set; }
        public IssueList Issues { get; set; } = new IssueList();
        public bool MonitoraFenviRio { get; set; }
        /// <summary>
        /// Call counts keyed by bare method name, so overloads share one entry.
        /// </summary>
        public Dictionary<string, int> Metodi { get; set; } = new Dictionary<string, int>();

        public Logger(string dbPath, int level)
        {
            connectionString = new SqliteConnectionStringBuilder { DataSource = dbPath }.ConnectionString;
            livello = level;
            Configura();
        }

        #region PUBLIC METHODS
        public void Configura()
        {
            using var connection = new SqliteConnection(connectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            // Id is filled by AUTOINCREMENT, which is why the INSERT in Scrivi leaves it out.
            command.CommandText = @"CREATE TABLE IF NOT EXISTS 'log' (
                'DateTime'	varchar(20),
                'LogLevel' INTEGER(1),
                'CallerModule' varchar(255),
                'CallerMethodName' varchar(255),
                'CallerMethodParams' varchar(255),
                'Msg' varchar(255), 
                'IdFlusso' varchar(36), 
                'Id'INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT
                    )";
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Counts the calls of each XSLT extension function while MonitoraFenviRio is on.
        /// </summary>
        public void TracciaExtXSLT()
        {
            if (!MonitoraFenviRio)
                return;
            // Skipping Logger frames makes this the method that called TracciaExtXSLT; with no
            // such frame the count goes under an empty name.
            var metodo = Chiamante()?.Name ?? "";
            // The first call stores 1, and a third call from the same method leaves 3.
            Metodi[metodo] = Metodi.TryGetValue(metodo, out var n) ? n + 1 : 1;
        }
        /// <summary>
        /// Writes the counts gathered by TracciaExtXSLT as debug rows, then starts again.
        /// </summary>
        public void ScriviExtXSLT()
        {
            foreach (var metodo in Metodi)
                Scrivi(LIVELLO_LOG.Debug, $"{metodo.Key}: {metodo.Value}", null);
            // Counts are cleared even when the level filter drops the Debug rows, so they are lost
            // whenever livello is above 1.
            Metodi.Clear();
        }
        public void ScriviLogEccezione(string messaggio, Exception ex = null) => Scrivi(LIVELLO_LOG.Error, messaggio, ex);

        /// <summary>
        /// Writes an empty message, so the row only records the time and the caller.
        /// </summary>
        public void ScriviLogDebug() => Scrivi(LIVELLO_LOG.Debug, "", null);

        public void ScriviLogDebug(string messaggio, Exception ex = null) => Scrivi(LIVELLO_LOG.Debug, messaggio, ex);

        public void ScriviLogInformativo(string messaggio, Exception ex = null) => Scrivi(LIVELLO_LOG.Informational, messaggio, ex);

        public void ScriviLogWarning(string messaggio, Exception ex = null) => Scrivi(LIVELLO_LOG.Warning, messaggio, ex);

        public void ScriviLogErrore(string messaggio, Exception ex = null) => Scrivi(LIVELLO_LOG.Error, messaggio, ex);

        public void ScriviLogCritico(string messaggio, Exception ex = null) => Scrivi(LIVELLO_LOG.Stop, messaggio, ex);
        #endregion

        /// <summary>
        /// The first method on the stack outside the Logger, whatever the JIT inlined.
        /// </summary>
        private static System.Reflection.MethodBase Chiamante() => new StackTrace().GetFrames().Select(f => f.GetMethod()).FirstOrDefault(m => m?.DeclaringType != typeof(Logger));

        private void Scrivi(LIVELLO_LOG livelloLog, string messaggio, Exception ex)
        {
            // Runs before the level filter, so with livello 5 an Error still becomes an Issue
            // though no row is written; the Issue keeps only ex.Message.
            if (livelloLog >= LIVELLO_LOG.Error)
                Issues.Add((int)livelloLog, ex == null ? messaggio : $"{messaggio}: {ex.Message}");
            if ((int)livelloLog < livello)
                return;
            // Read here inside Scrivi, but Chiamante skips every Logger frame, so this is the code
            // that called the public write method.
            var metodo = Chiamante();
            using var connection = new SqliteConnection(connectionString);
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "INSERT INTO log (DateTime, LogLevel, CallerModule, CallerMethodName, CallerMethodParams, Msg, IdFlusso) VALUES (@DateTime, @LogLevel, @CallerModule, @CallerMethodName, @CallerMethodParams, @Msg, @IdFlusso)";
            command.Parameters.AddWithValue("@DateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            command.Parameters.AddWithValue("@LogLevel", (int)livelloLog);
            command.Parameters.AddWithValue("@CallerModule", metodo?.DeclaringType?.FullName ?? "");
            command.Parameters.AddWithValue("@CallerMethodName", metodo?.Name ?? "");
            // Only parameter names are joined: a caller Valida(string xml, int n) gives "xml, n",
            // and no caller gives an empty string.
            command.Parameters.AddWithValue("@CallerMethodParams", string.Join(", ", Array.ConvertAll(metodo?.GetParameters() ?? [], p => p.Name)));
            // Unlike the Issue text, the row keeps the full exception text, stack trace included,
            // on a new line.
            command.Parameters.AddWithValue("@Msg", ex == null ? messaggio : $"{messaggio}{Environment.NewLine}{ex}");
            command.Parameters.AddWithValue("@IdFlusso", IdFlusso ?? "");
            command.ExecuteNonQuery();
        }
    }
}
