using LANDERIO.Validatore;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Services.ApplicazioneService.IO;
using LANDERIO.Validatore.WebApi.AOP;
using Newtonsoft.Json.Serialization;

// Logger, database e impostazioni come nel worker (ValidatoreProvider.Inizializza), nella cartella
// dell'applicazione (Applicazione_NomeCartella) dove LogController cerca Log.db.
string cartella = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LANDERIOValidatore");
Directory.CreateDirectory(cartella);
var logger = new Logger(Path.Combine(cartella, "Log.db"), (int)LIVELLO_LOG.Informational);
Root.Configura(logger, cartella, cartella, "Log");
var configurazioniWorkspace = ServiceProvider.ApplicazioneService.LetturaConfigurazioniWorkspace(new LetturaConfigurazioniWorkspaceInput()).ConfigurazioniWorkspace;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<ILogger>(logger).AddSingleton(new AppData()).AddSingleton(configurazioniWorkspace);
// Stessa forma (Newtonsoft, nomi come nelle classi) delle risposte d'errore dell'AOPExceptionMiddleware.
builder.Services.AddControllers().AddNewtonsoftJson(o => o.SerializerSettings.ContractResolver = new DefaultContractResolver());

var app = builder.Build();
app.UseAOPException();
app.MapControllers();
app.Run();

public partial class Program { }
