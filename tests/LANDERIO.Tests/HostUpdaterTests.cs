/*
 * Tests the host's SoftwareUpdater against the manifest URL read from its own Config.json and
 * served by StandInServer. The same version yields SU_Version_Same. An older one yields
 * SU_Version_Newest, and Install then puts the served package into a new libs folder. An
 * unreachable manifest yields SU_Check_DistrUnableToGetVersion.
 */
using LANDERIO.ValidatoreAuto;
using LANDERIO.ValidatoreAuto.Plug;
using LANDERIO.ValidatoreAuto.Updater;
using LANDERIO.ValidatoreAuto.Utils;
using LANDERIO.ValidatoreAuto.Worker;
using Xunit;

namespace LANDERIO.Tests;

/// <summary>
/// The host's update check against the stand-in's manifest, with the URL of the host's own Config.json.
/// </summary>
[Collection("Root")]
public class HostUpdaterTests
{
    /// <summary>
    /// Read through the JSON path $.UrlDistribuzioneSoftware.
    /// </summary>
    static readonly string Manifest = new ConfigJson().Get("$.UrlDistribuzioneSoftware");

    static SoftwareUpdater Updater() => new SoftwareUpdater(new ConfigJson(), new PluginProvider());

    [Fact]
    public void StessaVersione_NessunAggiornamento()
    {
        Assert.Equal(ExitCode.SU_Version_Same, Updater().CheckUpdates(Manifest, new ValidatoreWorker().Version).ExitCode);
    }

    [Fact]
    public void VersioneRemotaPiuRecente_InstallataInLibs()
    {
        var worker = typeof(ValidatoreWorker).Assembly.Location;
        // The worker assembly placed in CartellaAggiornamento is what the server zips as the
        // package.
        File.Copy(worker, Path.Combine(StandInServer.CartellaAggiornamento, Path.GetFileName(worker)), true);
        var updater = Updater();
        var check = updater.CheckUpdates(Manifest, "0.9");
        Assert.Equal(ExitCode.SU_Version_Newest, check.ExitCode);

        var libs = Path.Combine(Directory.CreateTempSubdirectory().FullName, "libs");
        Assert.Equal((int)ExitCode.SU_Version_Newest, updater.Install(check.Url, libs).Code);
        // The installed library under PluginProvider.LIB_NAME must be byte-identical to the copied
        // assembly.
        Assert.Equal(File.ReadAllBytes(worker), File.ReadAllBytes(Path.Combine(libs, PluginProvider.LIB_NAME)));
        Assert.False(File.Exists(Path.Combine(libs, "update.lock")));
    }

    [Fact]
    public void ManifestIrraggiungibile_21()
    {
        // Nothing listens on port 1 of the loopback address, so the manifest cannot be fetched.
        Assert.Equal(ExitCode.SU_Check_DistrUnableToGetVersion, Updater().CheckUpdates("http://127.0.0.1:1/distribuzioni/auto.json", "1.0.0").ExitCode);
    }
}
