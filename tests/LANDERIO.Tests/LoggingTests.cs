/*
 * Tests the Logger's SQLite rows, its Issues and its counting of XSLT calls, and Exit.Get's
 * message formatting. Each test uses its own database through Righe and leaves Root alone.
 */
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.ValidatoreAuto.Commons.Interfaces;
using Microsoft.Data.Sqlite;
using System.ComponentModel;
using Xunit;

namespace LANDERIO.Tests;

public class LoggingTests
{
    /// <summary>
    /// Rows of one flow in insertion order (by Id), keeping level, message and calling method.
    /// </summary>
    static List<(long Livello, string Msg, string Metodo)> Righe(string db, string idFlusso)
    {
        using var connection = new SqliteConnection($"Data Source={db}");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT LogLevel, Msg, CallerMethodName FROM log WHERE IdFlusso = @IdFlusso ORDER BY Id";
        command.Parameters.AddWithValue("@IdFlusso", idFlusso);
        using var reader = command.ExecuteReader();
        var righe = new List<(long, string, string)>();
        while (reader.Read())
            righe.Add((reader.GetInt64(0), reader.GetString(1), reader.GetString(2)));
        return righe;
    }

    [Fact]
    public void Logger_ScriveLeRighePerFlussoDalSuoLivelloInSu_EGliErroriDiventanoIssues()
    {
        var db = Path.Combine(Directory.CreateTempSubdirectory().FullName, "Log.db");
        // Minimum level 2: the debug line (level 1) is never written.
        var logger = new Logger(db, 2) { IdFlusso = "A" };
        logger.ScriviLogDebug("debug");
        logger.ScriviLogInformativo("info");
        logger.ScriviLogWarning("avviso");
        Assert.False(logger.Issues.ThereAreBlockingIssues);
        // Changing IdFlusso between calls tags later rows with the new flow.
        logger.IdFlusso = "B";
        logger.ScriviLogErrore("errore", new InvalidOperationException("causa"));
        logger.ScriviLogCritico("critico");

        var a = Righe(db, "A");
        Assert.Equal([(2L, "info"), (3L, "avviso")], a.Select(r => (r.Livello, r.Msg)));
        Assert.All(a, r => Assert.Equal(nameof(Logger_ScriveLeRighePerFlussoDalSuoLivelloInSu_EGliErroriDiventanoIssues), r.Metodo));
        var b = Righe(db, "B");
        Assert.Equal([4L, 5L], b.Select(r => r.Livello));
        // The exception's message is included in the error row.
        Assert.Contains("causa", b[0].Msg);
        Assert.True(logger.Issues.ThereAreBlockingIssues);
        // Only the error (4) and critical (5) calls became issues.
        Assert.Equal([4, 5], logger.Issues.Select(i => i.LivelloLog));
    }

    [Fact]
    public void Logger_TracciaEScriveLeChiamateDelleFunzioniXslt()
    {
        var db = Path.Combine(Directory.CreateTempSubdirectory().FullName, "Log.db");
        var logger = new Logger(db, 1) { IdFlusso = "X", MonitoraFenviRio = true };
        logger.TracciaExtXSLT();
        logger.TracciaExtXSLT();
        logger.ScriviExtXSLT();
        // Two traces give one row "<caller>: 2" when written.
        Assert.Equal($"{nameof(Logger_TracciaEScriveLeChiamateDelleFunzioniXslt)}: 2", Assert.Single(Righe(db, "X")).Msg);
        // Writing clears the traced methods.
        Assert.Empty(logger.Metodi);
    }

    enum Codici
    {
        [Description("File {0} non valido ({1})")] NonValido = 205,
        [Description("Parametri {0}")] Parametri = 201,
    }

    [Fact]
    public void Exit_MessaggioDallaDescrizioneConIParametri()
    {
        var exit = Exit.Get(Codici.NonValido, "a.xml", 3);
        // {0} and {1} in the Description are filled in order with the arguments.
        Assert.Equal((205, "File a.xml non valido (3)"), (exit.Code, exit.Message));
        Assert.True(exit.Is(Codici.NonValido));
        // Without arguments the placeholders are left in the message.
        Assert.Equal("Parametri {0}", Exit.Get(Codici.Parametri).Message);
        // An exception adds a "Dettagli errore:" section to the message.
        Assert.Contains("Dettagli errore:", Exit.Get(Codici.Parametri, new Exception("x")).Message);
    }
}
