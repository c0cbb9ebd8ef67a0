/*
 * These tests start the web API in memory from its own Program and send HTTP calls to /api in the
 * order a worker would. The constructor points the application-data folder at a temporary folder
 * before the host starts, so each test's files can be inspected there. Chiama sends one call and
 * checks its status and JSON content type, and Passo also requires IsError to be false and returns
 * Data. Each call depends on the server-side state left by the calls before it.
 */
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Mvc.Testing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LANDERIO.Tests;

/// <summary>
/// The web API through its own start (Program), against the stand-in server, with the application
/// folder (LocalApplicationData) in a temporary folder of the test's.
/// </summary>
[Collection("Root")]
public class WebApiTests : IDisposable
{
    readonly string cartella = Directory.CreateTempSubdirectory("webapi").FullName;
    readonly WebApplicationFactory<Program> factory;
    readonly HttpClient client;

    public WebApiTests()
    {
        // On Linux, .NET resolves LocalApplicationData from XDG_DATA_HOME. The variable must be
        // set before the factory creates the host, or the application uses the real user folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", cartella);
        factory = new WebApplicationFactory<Program>();
        client = factory.CreateClient();
    }

    public void Dispose() => factory.Dispose();

    /// <summary>
    /// A call without a body and without a "POST " prefix becomes a GET. Any other call is a POST
    /// whose body is serialized as JSON, so a missing body is sent as the literal null. For
    /// example, "POST Log/LetturaListaLogPerFlusso" is posted to /api/Log/LetturaListaLogPerFlusso
    /// with the body null.
    /// </summary>
    async Task<JObject> Chiama(string azione, object body = null, HttpStatusCode atteso = HttpStatusCode.OK)
    {
        var risposta = body == null && !azione.StartsWith("POST ")
            ? await client.GetAsync("/api/" + azione)
            : await client.PostAsync("/api/" + azione.Replace("POST ", ""), new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));
        Assert.Equal(atteso, risposta.StatusCode);
        Assert.Equal("application/json", risposta.Content.Headers.ContentType.MediaType);
        return JObject.Parse(await risposta.Content.ReadAsStringAsync());
    }

    async Task<JToken> Passo(string azione, object body = null)
    {
        var risposta = await Chiama(azione, body);
        // The Esito object is added to the assertion message, so a failing step shows what the
        // server reported.
        Assert.False((bool)risposta["IsError"], azione + ": " + risposta["Esito"]);
        return risposta["Data"];
    }

    [Fact]
    public async Task Elaborazione_DichiarazionePosContributiva_NellOrdineDelWorker_RicevutaCodificata()
    {
        string xml = Path.Combine(cartella, "UniEmens_PosContributiva.xml");
        // The sample declaration is found by a path relative to the test output folder, then
        // copied into the temporary folder so the flow works on its own copy.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/LanderioServer/samples/UniEmens_PosContributiva.xml"), xml);

        foreach (var azione in new[] { "Ambiente/PreparazioneAmbienteDiLavoro", "Ambiente/AvvioFlussoDiElaborazione", "Ambiente/ScaricaControlli", "Ambiente/EstrazioneControlli" })
            await Passo(azione);
        await Passo("Ambiente/DeterminazioneFlussoDenunce", new { FileXmlInput = xml });
        var flussi = await Passo("POST Ambiente/LetturaFlussoDenunce");
        await Passo("Ambiente/AnalisiEOttimizzazioneFiles");
        await Passo("POST Controlli/TrasformazioneTCTL");
        var schemaIN = await Passo("Controlli/ValidazioneSchemaIN");
        await Passo("POST CaratteristicheContributive/EstrazioneMatricolePosContributive");
        var cc = await Passo("POST CaratteristicheContributive/LetturaCCPosContributive");
        await Passo("CaratteristicheContributive/ArricchimentoCCPosContributive");
        // The destination is posted as a bare JSON string with no extension. The check below
        // expects CC.csv to appear beside it.
        await Passo("CaratteristicheContributive/EsportazioneCsvCCPosContributive", Path.Combine(cartella, "CC"));
        await Passo("Controlli/VerificaControlliEstesi");
        var errori = await Passo("Controlli/LetturaErroriSemantici");
        // Each receipt step name is put under the Ricevuta controller, and a POST prefix is kept
        // at the front. For example, "POST CompressioneFileElaborato" becomes "POST
        // Ricevuta/CompressioneFileElaborato", and "Normalizzazione" becomes
        // "Ricevuta/Normalizzazione".
        foreach (var azione in new[] { "EsecuzioneReplace", "GenerazioneEnvelope", "ValidazioneEnvelope", "AggiuntaContatori", "Normalizzazione", "ValidazioneSchemaOUT", "AggiuntaNamespaces", "POST CompressioneFileElaborato", "POST ArricchimentoRicevuta", "CodificaRicevuta" })
            await Passo(azione.StartsWith("POST ") ? azione.Replace("POST ", "POST Ricevuta/") : "Ricevuta/" + azione);
        // The backup folder is created before the call, and the returned BackupFile is later
        // searched for the versioned output file.
        var salvata = await Passo("POST Ricevuta/SalvataggioRicevuta", Directory.CreateDirectory(Path.Combine(cartella, "Ricevute")).FullName);
        // This call goes around Chiama because its body is a JSON string rather than an object,
        // which JObject.Parse would reject. It is posted with no content.
        string distinta = JsonConvert.DeserializeObject<string>(await (await client.PostAsync("/api/Ricevuta/VisualizzaLogDistinta", null)).Content.ReadAsStringAsync());

        // The flow's working folder is found as the only subfolder whose name has a hyphen. Single
        // fails if the run created none or more than one.
        string flusso = Directory.GetDirectories(Path.Combine(cartella, "LANDERIOValidatore"), "*-*").Single();
        Assert.True((bool)flussi["FlussiDenunce"]["PosContributiva"]);
        Assert.Empty(schemaIN["ListaValidazioni"]);
        Assert.Equal("1300000001", (string)cc["ListaCCPosContributive"].Single()["Matricola"]);
        Assert.True(File.Exists(Path.Combine(cartella, "CC.csv")));
        // Every returned semantic error must have Gravita 0. An empty list also passes.
        Assert.All(errori["ListaErrori"], e => Assert.Equal(0, (int)e["Gravita"]));
        Assert.Single(Directory.GetFiles(flusso, "V2-*-UniEmens_PosContributiva.UniEM"));
        Assert.Single(Directory.GetFiles((string)salvata["BackupFile"], "V2-*-UniEmens_PosContributiva.UniEM"));
        Assert.Contains("Riga", File.ReadAllText(Path.Combine(flusso, "ZIP", "RicevutaDistinta.xml")));
        Assert.StartsWith("<html", distinta);
    }

    [Fact]
    public async Task Applicazione_ImpostazioniPersistiteERilette_VersioneVerificata()
    {
        await Chiama("Ambiente/PreparazioneAmbienteDiLavoro");
        var impostazioni = (JObject)(await Chiama("Applicazione/LetturaImpostazioniApplicazione"))["Data"]["ImpostazioniApplicazione"];
        // The whole settings object read back is changed and posted as it is, so fields the test
        // does not touch keep their values.
        impostazioni["CartellaBackupRicevuta"] = Path.Combine(cartella, "backup");
        impostazioni["Password"] = "segreta";

        Assert.True((bool)(await Chiama("Applicazione/PersistenzaImpostazioniApplicazione", new { ConfigurazioniModel = impostazioni }))["Data"]["OperazioneEseguita"]);
        var lette = (await Chiama("Applicazione/LetturaImpostazioniApplicazione"))["Data"]["ImpostazioniApplicazione"];
        var versione = (await Chiama("Applicazione/VerificaVersioneSoftware"))["Data"];

        Assert.Equal(Path.Combine(cartella, "backup"), (string)lette["CartellaBackupRicevuta"]);
        Assert.Equal("segreta", (string)lette["Password"]);
        Assert.Equal("1.0.0", (string)versione["Versione"]);
        Assert.True((bool)versione["VersioneValida"]);
    }

    [Fact]
    public async Task Log_LettoPerFlussoDaUltimoIdEdEsportato()
    {
        await Chiama("Ambiente/PreparazioneAmbienteDiLavoro");
        // The flow id comes from Esito, not from Data.
        string idFlusso = (string)(await Chiama("Ambiente/AvvioFlussoDiElaborazione"))["Esito"]["IdFlusso"];
        await Chiama("Applicazione/LetturaImpostazioniApplicazione");

        var log = (await Chiama("POST Log/LetturaListaLogPerFlusso"))["Data"];
        // The same call made again returns no entries, because reading continues after the last
        // entry already returned.
        var successivo = (await Chiama("POST Log/LetturaListaLogPerFlusso"))["Data"];
        // The target path has no extension. The export writes log.csv with pipe-separated fields,
        // which the check below matches against the flow id.
        var esito = await Chiama("Log/EsportazioneLog", Path.Combine(cartella, "log"));

        Assert.Contains(log["ListaLogs"], l => (string)l["Msg"] == $"Avvio flusso di elaborazione {idFlusso}");
        Assert.Empty(successivo["ListaLogs"]);
        Assert.False((bool)esito["IsError"]);
        Assert.Contains($"|Avvio flusso di elaborazione {idFlusso}|{idFlusso}|", File.ReadAllText(Path.Combine(cartella, "log.csv")));
    }

    [Fact]
    public async Task Errore_RispostaDelMiddlewareAOP_IssuesNonPassanoAllaChiamataSeguente()
    {
        await Chiama("Ambiente/PreparazioneAmbienteDiLavoro");
        // TCTL transform before any flow: no FlagModel yet.
        var errore = await Chiama("POST Controlli/TrasformazioneTCTL", atteso: HttpStatusCode.InternalServerError);
        // This call comes straight after the failure to show that the issues from the failed call
        // are not carried into the next response.
        var seguente = await Chiama("Applicazione/VerificaConnessioneInternet");

        Assert.True((bool)errore["IsError"]);
        // The failure has to show up as a level-5 issue whose message starts with the fatal
        // system-error text.
        Assert.Contains(errore["Esito"]["Issues"], i => (int)i["LivelloLog"] == 5 && ((string)i["Messaggio"]).StartsWith("Errore FATALE: Errore critico di sistema"));
        Assert.False((bool)seguente["IsError"]);
        Assert.Empty(seguente["Esito"]["Issues"]);
    }
}
