/*
 * Tests for the Applicazione and Ambiente services. Each test gets a new temporary folder, because
 * xUnit builds a new instance per test. The constructor configures the static Root with a SQLite
 * Logger on that folder, reads the workspace names and prepares the environment; the tests then
 * depend on the database and images this leaves behind. Network calls go to Risponditore, a
 * one-shot HTTP responder on a loopback port. The "Root" collection runs these tests one at a time
 * alongside the other classes that reconfigure Root.
 */
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using LANDERIO.Validatore;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Services.AmbienteService;
using LANDERIO.Validatore.Services.AmbienteService.IO;
using LANDERIO.Validatore.Services.ApplicazioneService;
using LANDERIO.Validatore.Services.ApplicazioneService.IO;
using LANDERIO.Validatore.Services.LogService;
using LANDERIO.Validatore.Services.LogService.IO;
using Microsoft.Data.Sqlite;
using Xunit;

namespace LANDERIO.Tests;

/// <summary>
/// The Applicazione and Ambiente services as the worker's ValidatoreProvider calls them, on a
/// temporary folder: Root configured with a Logger, then the environment prepared.
/// </summary>
[Collection("Root")]
public class CoreServicesTests
{
    /// <summary>
    /// A new folder for every test instance, so no test sees another's database, log or extracted
    /// files.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("core").FullName;
    readonly Logger logger;
    readonly ApplicazioneService applicazione = new();
    readonly AmbienteService ambiente = new();
    readonly ConfigurazioniWorkspace workspace;

    public CoreServicesTests()
    {
        // Level 2 is the lowest level written, so debug lines are dropped, as LoggingTests shows.
        logger = new Logger(Path.Combine(dir, "Log.db"), 2);
        // Root is configured before any service call here: the workspace read and the preparation
        // come after it.
        Root.Configura(logger, dir, dir, "Log");
        // The workspace supplies the folder and file names (extended controls, UniEmens controls,
        // index file, zip name) that the later tests build paths from.
        workspace = applicazione.LetturaConfigurazioniWorkspace(new LetturaConfigurazioniWorkspaceInput()).ConfigurazioniWorkspace;
        // The same "segreta" string is passed to every later settings read and connectivity or
        // version check, and it comes back as the Password of the read settings.
        ambiente.PreparazioneAmbienteDiLavoro(new PreparazioneAmbienteDiLavoroInput(dir, "segreta", new VersioneOS()));
    }

    /// <summary>Answers one HTTP request on loopback with the given body; gives back its request line.</summary>
    static (string Url, Task<string> RigaRichiesta) Risponditore(string corpo)
    {
        // Port 0 lets the system choose a free port; the real one is read from LocalEndpoint once
        // Start has run.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var riga = Task.Run(async () =>
        {
            using var client = await listener.AcceptTcpClientAsync();
            using var stream = client.GetStream();
            var reader = new StreamReader(stream);
            string richiesta = await reader.ReadLineAsync();
            // Drains the headers up to the blank line, so the response is written only after the
            // whole request head has been read.
            while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
            byte[] dati = Encoding.UTF8.GetBytes(corpo);
            // Content-Length counts the UTF-8 bytes of the body, not its characters; Connection:
            // close stops the client reusing the socket after this single answer.
            await stream.WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {dati.Length}\r\nConnection: close\r\n\r\n"));
            await stream.WriteAsync(dati);
            // Only one connection is ever accepted; the listener stops once the answer is written.
            listener.Stop();
            return richiesta;
        });
        // Returned before any client connects; the task completes only after a request has been
        // answered.
        return ($"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}", riga);
    }

    [Fact]
    public void PreparazioneAmbiente_CreaDatabaseETabelleECopiaLeImmagini()
    {
        using var connection = new SqliteConnection($"Data Source={Path.Combine(dir, "Inpsval.db")}");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table'";
        using var reader = command.ExecuteReader();
        var tabelle = new List<string>();
        while (reader.Read())
            tabelle.Add(reader.GetString(0));

        // The query result is the superset: every listed table must exist, other tables may too,
        // and names match case-sensitively ("Tableflag").
        Assert.Subset(tabelle.ToHashSet(), new HashSet<string> { "cc", "ccpospa", "configurazioni", "errori", "Tableflag", "validazione", "posagri", "possportspet" });
        Assert.True(File.Exists(Path.Combine(dir, "closef.gif")) && File.Exists(Path.Combine(dir, "openf.gif")));
        // A value of 50 here means preparation stored a default page size without any settings
        // being written.
        Assert.Equal(50, applicazione.LetturaImpostazioniApplicazione(new LetturaImpostazioniApplicazioneInput("segreta")).ConfigurazioniModel.Paginazione);
    }

    /// <summary>
    /// The worker persists a model made of the proxy settings alone: they are read back, the other
    /// settings stay, and the connectivity check goes through that proxy.
    /// </summary>
    [Fact]
    public async Task ImpostazioniProxy_PersistiteRiletteEUsateDallaVerificaConnessione()
    {
        var (proxy, rigaRichiesta) = Risponditore("{}");
        var modello = new ConfigurazioniModel { Indirizzo = proxy[..proxy.LastIndexOf(':')], Porta = proxy[(proxy.LastIndexOf(':') + 1)..], Utente = "utente", Dominio = "DOM", UsaProxy = true, UsaAutenticazione = true };

        Assert.True(applicazione.PersistenzaImpostazioniApplicazione(new PersistenzaImpostazioniApplicazioneInput(modello)).OperazioneEseguita);
        var letto = applicazione.LetturaImpostazioniApplicazione(new LetturaImpostazioniApplicazioneInput("segreta")).ConfigurazioniModel;
        Assert.Equal((modello.Indirizzo, modello.Porta, "utente", "DOM", true, true, false), (letto.Indirizzo, letto.Porta, letto.Utente, letto.Dominio, letto.UsaProxy, letto.UsaAutenticazione, letto.UsaProxyDiSistema));
        // The model set no password, page size or retry count, so these values show that
        // persisting the proxy fields kept the earlier settings.
        Assert.Equal(("segreta", 50, 3), (letto.Password, letto.Paginazione, letto.Retry));

        // Names under the reserved .invalid domain never resolve, so a successful check proves the
        // request went through the configured proxy.
        var connessione = applicazione.VerificaConnessioneInternet(new VerificaConnessioneInternetInput("http://distribuzioni.invalid/validatore.json", "segreta"));
        Assert.True(connessione.ConnessionePresente);
        // The request line uses the absolute form a proxy receives.
        Assert.Equal("GET http://distribuzioni.invalid/validatore.json HTTP/1.1", await rigaRichiesta);
    }

    [Fact]
    public void VerificaVersioneSoftware_VersioneNuovaNelManifesto_NonValidaConInstallerDelSistema()
    {
        string voce = "{\"version\":\"1.2.0\",\"installx64\":\"validatore-1.2.0.zip\",\"installx86\":\"validatore-1.2.0.zip\"}";
        // The same entry sits under all three keys, so the check finds it whichever key matches
        // the running system.
        var (url, _) = Risponditore($"{{\"win32-10-prod\":{voce},\"linux-prod\":{voce},\"darwin-prod\":{voce}}}");

        var output = applicazione.VerificaVersioneSoftware(new VerificaVersioneSoftwareInput(url + "/distribuzioni/validatore.json", "segreta", new VersioneOS()));

        Assert.False(output.VersioneValida);
        // The installer URL is the manifest URL with its file name replaced by the entry's install
        // name; installx64 and installx86 are equal, so either architecture gives the same URL.
        Assert.Equal(("1.2.0", url + "/distribuzioni/validatore-1.2.0.zip"), (output.Versione, output.UrlInstaller));
    }

    /// <summary>
    /// The worker starts each file's run in the folder that also holds the extracted controls, so
    /// its runs (createFolder: true) must leave the earlier folders in place.
    /// </summary>
    [Fact]
    public void AvvioFlusso_CartellaIdFlussoEIdLog_ELeCartellePrecedentiRestano()
    {
        string controlli = Directory.CreateDirectory(Path.Combine(dir, workspace.Applicazione_NomeCartella_ControlliEstesi)).FullName;
        var primo = ambiente.AvvioFlussoDiElaborazione(new AvvioFlussoDiElaborazioneInput(dir, "segreta", createFolder: true, new VersioneOS()));
        // A second run in the same folder must not remove the folder made by the first.
        var output = ambiente.AvvioFlussoDiElaborazione(new AvvioFlussoDiElaborazioneInput(dir, "segreta", createFolder: true, new VersioneOS()));

        Assert.True(Guid.TryParse(output.IdFlusso, out _));
        // The work path is the base folder plus the GUID, IdLog starts at 0, and the shared Logger
        // now tags rows with the new flow id.
        Assert.Equal((Path.Combine(dir, output.IdFlusso), 0, output.IdFlusso), (output.PercorsoDiElaborazione, output.IdLog, logger.IdFlusso));
        Assert.True(Directory.Exists(output.PercorsoDiElaborazione) && Directory.Exists(primo.PercorsoDiElaborazione) && Directory.Exists(controlli));
        var log = new LogService().LetturaListaLogPerFlusso(new LetturaListaLogPerFlussoInput(dir, output.IdFlusso, output.IdLog)).ListaLogs;
        Assert.Contains(log, l => l.Msg == $"Avvio flusso di elaborazione {output.IdFlusso}");
    }

    [Theory]
    [InlineData("<DenunceMensili><Azienda><PosContributiva/><ListaPosPA/></Azienda></DenunceMensili>", false, true, true)]
    [InlineData("<DenunceRetributiveMensili><Denuncia/></DenunceRetributiveMensili>", true, false, false)]
    public void FlussoDenunce_DeterminatoERiletto(string xml, bool emens, bool posContributiva, bool listaPosPA)
    {
        string file = Path.Combine(dir, "Denuncia.xml");
        File.WriteAllText(file, xml);

        // The flags come from the root element and its children: DenunceMensili with
        // PosContributiva and ListaPosPA sets those two, while DenunceRetributiveMensili sets
        // Emens.
        var output = ambiente.DeterminazioneFlussoDenunce(new DeterminazioneFlussoDenunceInput(file));
        // Called with no input, so the flags must have been stored by the determination call
        // above.
        var letti = ambiente.LetturaFlussoDenunce(new LetturaFlussoDenunceInput()).FlussiDenunce;

        Assert.True(output.OperazioneEseguita);
        foreach (var flags in new[] { output.FlussiDenunce, letti })
            Assert.Equal((emens, posContributiva, listaPosPA, false, false), (flags.Emens, flags.PosContributiva, flags.ListaPosPA, flags.PosSportSpet, flags.PosAgri));
    }

    [Fact]
    public void FlussoDenunce_RadiceConNamespace_BloccaSenzaFlags()
    {
        string file = Path.Combine(dir, "Denuncia.xml");
        // The root name matches the first Theory case, but its namespace keeps it from being
        // recognised.
        File.WriteAllText(file, "<DenunceMensili xmlns='urn:altro'><Azienda><PosContributiva/></Azienda></DenunceMensili>");

        var output = ambiente.DeterminazioneFlussoDenunce(new DeterminazioneFlussoDenunceInput(file));

        // The blocking issue is recorded on the Logger given to Root in the constructor.
        Assert.True(logger.Issues.ThereAreBlockingIssues);
        Assert.False(output.OperazioneEseguita);
        Assert.Null(output.FlussiDenunce);
    }

    [Fact]
    public void EstrazioneControlliDaServizio_EstraeLArchivioScaricato()
    {
        string contenuto = Directory.CreateDirectory(Path.Combine(dir, "zip", workspace.Applicazione_NomeCartella_ControlliUniEmens)).FullName;
        File.WriteAllText(Path.Combine(contenuto, workspace.NomeFile_XML_Index), "<Versione><VersCtrl>7</VersCtrl></Versione>");
        string scaricati = Directory.CreateDirectory(Path.Combine(dir, "Scaricati")).FullName;
        // CreateFromDirectory leaves out the base folder "zip", so the archive's entries start at
        // the UniEmens controls folder.
        ZipFile.CreateFromDirectory(Path.Combine(dir, "zip"), Path.Combine(scaricati, workspace.Applicazione_NomeFile_ZipControlliEstesi));
        string destinazione = Path.Combine(dir, workspace.Applicazione_NomeCartella_ControlliEstesi);

        var output = ambiente.EstrazioneControlliDaServizio(new EstrazioneControlliDaServizioInput(destinazione, scaricati, false));

        Assert.True(output.OperazioneEseguita);
        // After extraction the index file sits at destination/UniEmens controls folder/index file,
        // with its content unchanged.
        Assert.Equal("<Versione><VersCtrl>7</VersCtrl></Versione>", File.ReadAllText(Path.Combine(destinazione, workspace.Applicazione_NomeCartella_ControlliUniEmens, workspace.NomeFile_XML_Index)));
    }
}
