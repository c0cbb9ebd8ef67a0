// Stands in for the remote LANDERIO server: the software distribution files under /distribuzioni/
// (manifests, index of versions, messages, proxy script, update package) and the SOAP service of
// the contribution characteristics (ServizioCC.cs). Start: dotnet run --project stubs/LanderioServer -- --urls http://127.0.0.1:5180
using System.IO.Compression;
using System.Text.Json.Nodes;
using System.Xml.Linq;
using LanderioServer;

var app = WebApplication.CreateBuilder(args).Build();
string radice = AppContext.BaseDirectory;
var registro = Registro.Carica(Path.Combine(radice, "data", "registro.json"));
var servizio = new ServizioCC(registro, Path.Combine(radice, "controlli"));

// Versions are read at every request from data/versions.json.
JsonNode Versioni() => JsonNode.Parse(File.ReadAllText(Path.Combine(radice, "data", "versions.json")));
string Base(HttpContext ctx) => $"{ctx.Request.Scheme}://{ctx.Request.Host}/distribuzioni";

app.MapGet("/distribuzioni/validatore.json", (HttpContext ctx) =>
{
    var v = Versioni();
    string pacchetto = Base(ctx) + "/auto/update.zip";
    var manifesto = new JsonObject();
    foreach (var chiave in new[] { "win32-10-prod", "win32-8-prod", "win32-7-prod", "linux-prod", "darwin-prod" })
        manifesto[chiave] = new JsonObject { ["installx86"] = pacchetto, ["installx64"] = pacchetto, ["dataAggiornamento"] = (string)v["dataAggiornamento"], ["version"] = (string)v["validatore"] };
    foreach (var chiave in new[] { "win32-x64-prod", "darwin-x64-prod", "linux-x64-prod" })
        manifesto[chiave] = new JsonObject { ["update"] = pacchetto, ["install"] = pacchetto, ["version"] = (string)v["validatore"] };
    return Results.Text(manifesto.ToJsonString(), "application/json");
});

app.MapGet("/distribuzioni/auto.json", (HttpContext ctx) =>
{
    var v = Versioni();
    var manifesto = new JsonObject();
    foreach (var os in new[] { "win32", "darwin", "linux" })
        manifesto[$"auto-{os}-x64-prod"] = new JsonObject { ["update"] = Base(ctx) + "/auto/update.zip", ["version"] = (string)v["auto"] };
    return Results.Text(manifesto.ToJsonString(), "application/json");
});

app.MapGet("/distribuzioni/Index.xml", () =>
{
    var v = Versioni();
    return Results.Text(new XElement("Versione", new XElement("VersCtrl", (string)v["VersCtrl"]), new XElement("VersProt", (string)v["VersProt"]), new XElement("VersSFTW", (string)v["VersSFTW"])).ToString(), "text/xml");
});

// The message area: the registry's news in the Messaggi shape the client deserializes.
app.MapGet("/distribuzioni/messaggi.xml", () => Results.Text(new XElement("Messaggi", registro.News.Select(n => new XElement("Messaggio",
    new XAttribute("Tipo", n.Tipo), new XAttribute("Visibile", n.Visibile(DateTime.Today) ? "true" : "false"),
    new XElement("Titolo", n.Titolo), new XElement("DataValiditaDA", n.DataInizio.ToString("yyyy-MM-dd")), new XElement("DataValiditaA", n.DataFine.ToString("yyyy-MM-dd")),
    new XElement("DataMessaggio", n.DataInizio.ToString("yyyy-MM-dd")), new XElement("Testo", n.Testo)))).ToString(), "text/xml"));

app.MapGet("/distribuzioni/proxy.pac", () => Results.Text(File.ReadAllText(Path.Combine(radice, "data", "proxy.pac")), "application/x-ns-proxy-autoconfig"));

// The host's update package: the content of the folder LANDERIO_UPDATE_DIR names, zipped at each request.
app.MapGet("/distribuzioni/auto/update.zip", () =>
{
    string cartella = Environment.GetEnvironmentVariable("LANDERIO_UPDATE_DIR");
    if (string.IsNullOrEmpty(cartella) || !Directory.Exists(cartella))
        return Results.NotFound();
    var zip = new MemoryStream();
    ZipFile.CreateFromDirectory(cartella, zip);
    return Results.File(zip.ToArray(), "application/zip", "update.zip");
});

app.MapPost("/CaratteristicheContributive.svc", servizio.Rispondi);

app.Run();
