using System.Diagnostics;
using Xunit;

namespace LANDERIO.Tests;

/// <summary>
/// Starts the built stand-in of the remote LANDERIO server (stubs/LanderioServer) on 127.0.0.1:5180 for the
/// tests that need it, unless something already answers there, and stops it at the end.
/// </summary>
public sealed class StandInServer : IDisposable
{
    public const string Indirizzo = "http://127.0.0.1:5180";
    /// <summary>The folder (LANDERIO_UPDATE_DIR) whose content the stand-in serves, zipped, as the host's update package.</summary>
    public static readonly string CartellaAggiornamento = Directory.CreateTempSubdirectory("aggiornamento").FullName;
    readonly Process processo;

    public StandInServer()
    {
        if (Risponde())
            return;
        var radice = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(radice.FullName, "LANDERIO.sln")))
            radice = radice.Parent;
        // The build of the same configuration as the tests, else the newest one.
        string dll = Directory.GetFiles(Path.Combine(radice.FullName, "stubs", "LanderioServer", "bin"), "LanderioServer.dll", SearchOption.AllDirectories)
            .OrderByDescending(f => AppContext.BaseDirectory.Contains(Path.Combine("bin", Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(f))))))
            .ThenByDescending(File.GetLastWriteTimeUtc).First();
        processo = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Indirizzo}") { WorkingDirectory = Path.GetDirectoryName(dll), RedirectStandardOutput = true, Environment = { ["LANDERIO_UPDATE_DIR"] = CartellaAggiornamento } });
        processo.OutputDataReceived += (_, _) => { };
        processo.BeginOutputReadLine();
        for (int i = 0; i < 100 && !Risponde(); i++)
            Thread.Sleep(200);
    }

    static bool Risponde()
    {
        try
        {
            using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };
            return client.GetAsync(Indirizzo + "/distribuzioni/Index.xml").Result.IsSuccessStatusCode;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public void Dispose()
    {
        if (processo is { HasExited: false })
        {
            processo.Kill(true);
            processo.WaitForExit();
        }
        processo?.Dispose();
    }
}

/// <summary>
/// The tests that share the static Root run one at a time in this collection, with the stand-in server running.
/// </summary>
[CollectionDefinition("Root")]
public class RootCollection : ICollectionFixture<StandInServer>
{
}
