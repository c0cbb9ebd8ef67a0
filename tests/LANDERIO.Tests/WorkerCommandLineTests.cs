/*
 * These tests run the worker's command-line entry with argument sets that each should end with a
 * specific exit code, and no processing is done. The checks cover a missing command, an input
 * folder that does not exist, invalid proxy options, and an interface file that does not match the
 * schema. The last case also checks that the errors are written to a log file beside the interface
 * file.
 */
using LANDERIO.ValidatoreAuto.Worker;
using Xunit;

namespace LANDERIO.Tests;

[Collection("Root")]
public class WorkerCommandLineTests
{
    [Fact]
    public void SenzaArgomenti_200()
    {
        // An empty argument array is expected to give code 200.
        Assert.Equal(200, new ValidatoreWorker().Run(new string[0]).Code);
    }

    [Fact]
    public void CartellaInputInesistente_201()
    {
        var cartella = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        // A random GUID folder name makes sure the input folder does not exist.
        Assert.Equal(201, new ValidatoreWorker().Run(new[] { "flat", "--inputFolder", cartella }).Code);
    }

    [Fact]
    public void ProxyCustomSenzaServer_201()
    {
        var cartella = Directory.CreateTempSubdirectory().FullName;
        // The custom proxy has protocol, credentials and port but no server, and that is enough to
        // give 201.
        var args = new[] { "flat", "--inputFolder", cartella, "--proxy", "custom", "--protocol", "http", "--user", "u", "--pass", "p", "--port", "8080" };
        Assert.Equal(201, new ValidatoreWorker().Run(args).Code);
    }

    [Fact]
    public void ProxyConModoSconosciuto_201()
    {
        var cartella = Directory.CreateTempSubdirectory().FullName;
        Assert.Equal(201, new ValidatoreWorker().Run(new[] { "flat", "--inputFolder", cartella, "--proxy", "sconosciuto" }).Code);
    }

    [Fact]
    public void InterfacciaCheNonRispettaLoSchema_205ConLogDegliErrori()
    {
        var cartella = Directory.CreateTempSubdirectory().FullName;
        var file = Path.Combine(cartella, "Conf.xml");
        // An unknown element under Ambiente breaks the schema, and its name is expected in the
        // error log.
        File.WriteAllText(file, "<UniEMensIndivAutoInterface><Ambiente><Sconosciuto/></Ambiente></UniEMensIndivAutoInterface>");

        var exit = new ValidatoreWorker().Run(new[] { "interface", "--file", file });

        Assert.Equal(205, exit.Code);
        // The error log is named after the interface file with the
        // _ErroriValidazioneInterfaccia.log suffix, in the same folder.
        Assert.Contains("Sconosciuto", File.ReadAllText(Path.Combine(cartella, "Conf_ErroriValidazioneInterfaccia.log")));
    }
}
