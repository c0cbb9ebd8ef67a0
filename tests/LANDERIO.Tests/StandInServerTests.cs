/*
 * These tests call the remote controls download and the contribution-characteristics lookup
 * through Root's HTTP data client, using the settings produced by preparing a work environment in
 * a new temporary folder. The constructor has to run in its order: it configures Root's logger and
 * folders, then prepares the environment, then reads the controls URL from the workspace
 * configuration. Both tests use that URL and those settings.
 */
using System.IO.Compression;
using System.Security.Cryptography;
using ControlliEstesi_DLL.WS_CC;
using LANDERIO.Validatore;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Services.AmbienteService;
using LANDERIO.Validatore.Services.AmbienteService.IO;
using Xunit;

namespace LANDERIO.Tests;

/// <summary>
/// The stand-in of the remote LANDERIO server through the project's own client (DataRisorseInternetHttp), with
/// the shipped settings: the controls download and the read of the contribution characteristics.
/// </summary>
[Collection("Root")]
public class StandInServerTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own temporary folder, log
    /// database and downloaded zip.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("standin").FullName;
    readonly ConfigurazioniModel impostazioni;
    readonly string url;

    public StandInServerTests()
    {
        Root.Configura(new Logger(Path.Combine(dir, "Log.db"), 2), dir, dir, "Log");
        impostazioni = new AmbienteService().PreparazioneAmbienteDiLavoro(new PreparazioneAmbienteDiLavoroInput(dir, "", new VersioneOS())).ConfigurazioniModel;
        url = Root.ApplicazioneData.LetturaConfigurazioniWorkspace().ENV_UrlControlli;
    }

    /// <summary>
    /// The checksum decides the kind of request: null asks for the full archive, and a hex digest
    /// of a local copy asks whether that copy is still current.
    /// </summary>
    DownloadResponse GetControlli(string zip, string checkSum) =>
        Root.RisorseInternetHttpData.ScaricaControlliDaServizio(impostazioni, Root.ApplicazioneData.LetturaConfigurazioni(), url, zip, "ControlliEstesi", checkSum);

    [Fact]
    public void Controlli_ScaricatiPoiAggiornati()
    {
        string zip = Path.Combine(dir, "Controlli.zip");

        var scaricati = GetControlli(zip, null);
        // This needs the download above to have finished, because it hashes the zip that call
        // wrote. The lowercase hex MD5 of that file is sent as the checksum, so the server should
        // answer up to date and send no file data.
        var aggiornati = GetControlli(zip, Convert.ToHexString(MD5.HashData(File.ReadAllBytes(zip))).ToLowerInvariant());

        Assert.Equal(DownloadResult.OK_FileDataReturned, scaricati.Result);
        using (var archivio = ZipFile.OpenRead(zip))
            Assert.Contains("Controlli/XSLT/UNIEMENS_TCTL.xslt", archivio.Entries.Select(e => e.FullName));
        Assert.Equal(DownloadResult.OK_UpToDate, aggiornati.Result);
        Assert.Null(aggiornati.FileData);
    }

    [Fact]
    public void CaratteristicheContributive_MatricolaNotaEIgnota()
    {
        // Both requests cover one month, 202402, which matches the 2024-02-01 suspension date
        // checked below. Each Specified flag is set to true because XML serialization leaves out a
        // value whose Specified flag is false.
        CaratteristicheContributiveData2 Richiesta(string matricola) => new() { Matricola = matricola, PeriodoCompetenzaInizio = 202402, PeriodoCompetenzaInizioSpecified = true, PeriodoCompetenzaFine = 202402, PeriodoCompetenzaFineSpecified = true };

        var risposta = Root.RisorseInternetHttpData.LeggiDatiDaServizio(new GetCaratteristicheContributiveRequest2
        {
            DataList = [Richiesta("5100000002"), Richiesta("9999999999")],
            RichiestaDettaglioSospensioni = true,
            RichiestaDettaglioSospensioniSpecified = true,
        }, url, impostazioni);

        // The answers are read by position, which assumes the response keeps the order of the
        // request list.
        var (nota, ignota) = (risposta.DataList[0], risposta.DataList[1]);
        Assert.Equal((0, "11101", "02345678904", true), (nota.Esito, nota.CSC, nota.CodiceFiscaleAzienda, nota.PresenzaSospensioni));
        Assert.Equal(new DateTime(2024, 2, 1), Assert.Single(nota.DettaglioSospensioni).DataInizioInterruzione);
        // For the unknown number, Esito is 1, the number and period are echoed back, CSC is null
        // and there are no suspension details.
        Assert.Equal((1, "9999999999", 202402, null), (ignota.Esito, ignota.Matricola, ignota.PeriodoCompetenzaInizio, ignota.CSC));
        Assert.Empty(ignota.DettaglioSospensioni);
    }
}
