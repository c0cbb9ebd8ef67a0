/*
 * Data access for application-level settings. Workspace settings come from the embedded
 * Configurazioni.json and the version from Config.json. The proxy and folder settings live in the
 * single row of the configurazioni SQLite table. Distribution manifests, the index XML and the
 * installer are downloaded through Root.RisorseInternetHttpData, and service news is read over a
 * WCF BasicHttpBinding. LetturaInfoVersioneSoftware builds on LeggiDistribuzioniSoftware, and
 * LetturaListaMessaggi re-reads the workspace settings on each call to choose its security mode.
 * Most members catch exceptions, log them and return null or false. LetturaConfigurazioniWorkspace
 * and the download helpers do not catch exceptions.
 */
using ControlliEstesi_DLL.WS_CC;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Data.Http;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Xml.Linq;

namespace LANDERIO.Validatore.Data.SQLite
{
    /// <summary>
    /// Settings of the application (embedded resources and the configurazioni table), software
    /// versions and update download, service messages.
    /// </summary>
    internal class DataApplicazione : IDataApplicazione
    {
        /// <summary>
        /// Shared database wrapper passed in by the constructor; every settings query in this class
        /// goes through it.
        /// </summary>
        private readonly SQlite.SqliteDatabase sqliteDatabase;

        public DataApplicazione(SQlite.SqliteDatabase istanzaSqliteDatabase)
        {
            sqliteDatabase = istanzaSqliteDatabase;
        }

        /// <summary>
        /// There is no try block here, so a missing or malformed Configurazioni.json throws to the
        /// caller.
        /// </summary>
        ConfigurazioniWorkspace IDataApplicazione.LetturaConfigurazioniWorkspace()
        {
            // The JSON is parsed once into a JObject, so the same tree feeds both ToObject and the
            // three direct reads below.
            JObject json = JObject.Parse(LetturaRisorsa("Configurazioni.json"));
            ConfigurazioniWorkspace configurazioniWorkspace = json.ToObject<ConfigurazioniWorkspace>();
            // The setters of these three are internal, which the deserializer does not use.
            configurazioniWorkspace.ENV_BasicHttpSecurityMode = (string)json["ENV_BasicHttpSecurityMode"];
            // A key absent from the JSON leaves the property null, because the indexer returns
            // null and the string cast keeps it.
            configurazioniWorkspace.Applicazione_NomeCartella = (string)json["Applicazione_NomeCartella"];
            configurazioniWorkspace.Applicazione_NomeFile_ZipControlliEstesi = (string)json["Applicazione_NomeFile_ZipControlliEstesi"];
            return configurazioniWorkspace;
        }

        /// <summary>
        /// The proxy password is not stored: the model carries the one given.
        /// </summary>
        ConfigurazioniModel IDataApplicazione.LetturaImpostazioniApplicazione(string password)
        {
            // Stays null when no row has Id 1 or when reading fails, so callers must handle a null
            // model.
            ConfigurazioniModel model = null;
            try
            {
                using SqliteDataReader reader = sqliteDatabase.ExecuteQuery("SELECT * FROM configurazioni WHERE Id = 1");
                if (reader.Read())
                {
                    // SQLite returns INTEGER columns as long. Paginazione and Retry are narrowed
                    // to int, and the three flags count as true for any non-zero value, so a
                    // stored 2 reads as true.
                    model = new ConfigurazioniModel
                    {
                        Indirizzo = sqliteDatabase.GetFieldValue<string>(reader, "Indirizzo"),
                        Porta = sqliteDatabase.GetFieldValue<string>(reader, "Porta"),
                        Utente = sqliteDatabase.GetFieldValue<string>(reader, "Utente"),
                        Dominio = sqliteDatabase.GetFieldValue<string>(reader, "Dominio"),
                        Endpoint1 = sqliteDatabase.GetFieldValue<string>(reader, "Endpoint1"),
                        Endpoint2 = sqliteDatabase.GetFieldValue<string>(reader, "Endpoint2"),
                        Cartella = sqliteDatabase.GetFieldValue<string>(reader, "Cartella"),
                        CartellaBackupRicevuta = sqliteDatabase.GetFieldValue<string>(reader, "CartellaBackupRicevuta"),
                        Logging = sqliteDatabase.GetFieldValue<string>(reader, "Logging"),
                        Paginazione = (int)sqliteDatabase.GetFieldValue<long>(reader, "Paginazione"),
                        Retry = (int)sqliteDatabase.GetFieldValue<long>(reader, "Retry"),
                        UsaProxyDiSistema = sqliteDatabase.GetFieldValue<long>(reader, "UsaProxyDiSistema") != 0,
                        UsaProxy = sqliteDatabase.GetFieldValue<long>(reader, "UsaProxy") != 0,
                        UsaAutenticazione = sqliteDatabase.GetFieldValue<long>(reader, "UsaAutenticazione") != 0,
                        Password = password
                    };
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nella lettura delle impostazioni dell'applicazione", ex);
            }
            return model;
        }

        /// <summary>
        /// The proxy settings are always written; the other settings only when the model gives them
        /// (not null, not 0), so a model made of the proxy settings alone keeps the stored ones.
        /// </summary>
        bool IDataApplicazione.PersistenzaImpostazioniApplicazione(ConfigurazioniModel model)
        {
            // False unless the update succeeds on exactly one row. A null model throws in the
            // dictionary build, and the handler turns that into false.
            bool eseguita = false;
            try
            {
                // IFNULL keeps the stored value when the parameter is NULL. NULLIF(@x, 0) first
                // turns a 0 into NULL. For example, with Paginazione stored as 50 and 0 in the
                // model, NULLIF gives NULL and IFNULL keeps 50. Indirizzo, Porta, Utente, Dominio
                // and the flags have no such guard, so a null there clears the column.
                const string query = @"UPDATE configurazioni SET Indirizzo = @Indirizzo, Porta = @Porta, Utente = @Utente, Dominio = @Dominio,
                    Endpoint1 = IFNULL(@Endpoint1, Endpoint1), Endpoint2 = IFNULL(@Endpoint2, Endpoint2), Cartella = IFNULL(@Cartella, Cartella),
                    CartellaBackupRicevuta = IFNULL(@CartellaBackupRicevuta, CartellaBackupRicevuta), Logging = IFNULL(@Logging, Logging),
                    Paginazione = IFNULL(NULLIF(@Paginazione, 0), Paginazione), Retry = IFNULL(NULLIF(@Retry, 0), Retry),
                    UsaProxyDiSistema = @UsaProxyDiSistema, UsaProxy = @UsaProxy, UsaAutenticazione = @UsaAutenticazione WHERE Id = 1";
                var valori = new Dictionary<string, object>
                {
                    ["@Indirizzo"] = model.Indirizzo, ["@Porta"] = model.Porta, ["@Utente"] = model.Utente, ["@Dominio"] = model.Dominio,
                    ["@Endpoint1"] = model.Endpoint1, ["@Endpoint2"] = model.Endpoint2, ["@Cartella"] = model.Cartella,
                    ["@CartellaBackupRicevuta"] = model.CartellaBackupRicevuta, ["@Logging"] = model.Logging,
                    ["@Paginazione"] = model.Paginazione, ["@Retry"] = model.Retry, ["@UsaProxyDiSistema"] = model.UsaProxyDiSistema,
                    ["@UsaProxy"] = model.UsaProxy, ["@UsaAutenticazione"] = model.UsaAutenticazione
                };
                // Null values are bound as DBNull.Value so the parameter reaches SQLite as SQL
                // NULL, which the IFNULL guards depend on.
                List<SqliteParameter> parameters = valori.Select(v => new SqliteParameter(v.Key, v.Value ?? DBNull.Value)).ToList();
                // If no row has Id 1, the update touches 0 rows and the method returns false.
                eseguita = sqliteDatabase.ExecuteOperationQuery(query, parameters, null) == 1;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nel salvataggio delle impostazioni dell'applicazione", ex);
            }
            return eseguita;
        }

        string IDataApplicazione.LetturaVersioneSoftware()
        {
            // Null when Config.json cannot be read or deserialized, because LetturaConfigurazioni
            // already returns null in that case.
            return ((IDataApplicazione)this).LetturaConfigurazioni()?.Version;
        }

        Configurazione IDataApplicazione.LetturaConfigurazioni()
        {
            try
            {
                return JsonConvert.DeserializeObject<Configurazione>(LetturaRisorsa("Config.json"));
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nella lettura delle configurazioni", ex);
                return null;
            }
        }

        /// <summary>
        /// Downloads the manifest as JSON text. A failed download, returned as null, gives null
        /// without deserializing; malformed JSON throws to the caller.
        /// </summary>
        DistribuzioniSoftware IDataApplicazione.LeggiDistribuzioniSoftware(ConfigurazioniModel configurazioniModel, string urlDistribuzioniSoftware, string password)
        {
            string json = Root.RisorseInternetHttpData.ScaricaRisorsa(configurazioniModel, urlDistribuzioniSoftware);
            return json == null ? null : JsonConvert.DeserializeObject<DistribuzioniSoftware>(json);
        }

        /// <summary>
        /// The version and update date come from the distribution manifest, the version of the
        /// controls from the index XML at indexPath (Dati/Versione/VersCtrl).
        /// </summary>
        InfoVersioneSoftwareModel IDataApplicazione.LetturaInfoVersioneSoftware(ConfigurazioniModel configurazioniModel, string urlDistribuzioniSoftware, string indexPath, VersioneOS os)
        {
            // SistemaOperativo is always filled. The other fields stay null when their download
            // fails, so a partial result is still returned.
            InfoVersioneSoftwareModel info = new InfoVersioneSoftwareModel { SistemaOperativo = os.DescrizioneOS };
            DistribuzioniSoftware distribuzioni = ((IDataApplicazione)this).LeggiDistribuzioniSoftware(configurazioniModel, urlDistribuzioniSoftware, configurazioniModel?.Password);
            if (distribuzioni != null)
            {
                (info.Versione, _, info.DataAggiornamento) = distribuzioni.DatiVersione(os);
            }
            string index = Root.RisorseInternetHttpData.ScaricaRisorsa(configurazioniModel, indexPath);
            if (index != null)
            {
                // Takes the first VersCtrl element at any depth, or null if none exists. Malformed
                // index XML makes XDocument.Parse throw, and that is not caught here.
                info.VersioneControlliSoftware = XDocument.Parse(index).Descendants("VersCtrl").FirstOrDefault()?.Value;
            }
            return info;
        }

        string IDataApplicazione.ScaricaNuovaVersioneSoftware(ConfigurazioniModel configurazioniModel, string urlInstallerSoftware, string percorsoFileDaScaricare, VersioneOS os)
        {
            Root.FileSystemData.AssicuraEsistenzaCartella(percorsoFileDaScaricare);
            // The local name is the last segment of the URL path. If the path ends in
            // /dist/setup.exe and the URL also has a query string, the file is saved as setup.exe,
            // since LocalPath excludes the query.
            string percorsoFile = Path.Combine(percorsoFileDaScaricare, Path.GetFileName(new Uri(urlInstallerSoftware).LocalPath));
            // Returns the saved path only when the download reports success, otherwise null.
            return Root.RisorseInternetHttpData.ScaricaFileSuDisco(configurazioniModel, urlInstallerSoftware, percorsoFile) ? percorsoFile : null;
        }

        bool IDataApplicazione.AvviaInstallazioneNuovaVersioneSoftware(string percorsoFileEseguibile)
        {
            try
            {
                // UseShellExecute = true lets the operating system open the file through its
                // registered handler. Process.Start returns null when no new process is started,
                // which becomes false.
                return Process.Start(new ProcessStartInfo(percorsoFileEseguibile) { UseShellExecute = true }) != null;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Impossibile avviare l'installazione della nuova versione", ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the news of the application from the service (GetNewsAvvisi); each one becomes
        /// a message.
        /// </summary>
        List<Messaggio> IDataApplicazione.LetturaListaMessaggi(ConfigurazioniModel configurazioniModel, string endpointUrl, int idApplicazione, string tipoMessaggio, string password)
        {
            try
            {
                // The security mode is Transport only when the workspace value is exactly
                // "Transport"; any other value gives None. MaxReceivedMessageSize is raised to
                // int.MaxValue so a large news list is not rejected by the binding's default size
                // limit.
                BasicHttpBinding binding = new BasicHttpBinding(((IDataApplicazione)this).LetturaConfigurazioniWorkspace().ENV_BasicHttpSecurityMode == "Transport" ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = int.MaxValue };
                CaratteristicheContributiveClient client = new CaratteristicheContributiveClient(binding, new EndpointAddress(endpointUrl));
                using ValidatoreProxyProvider proxyProvider = new ValidatoreProxyProvider(true);
                proxyProvider.GetProxy(configurazioniModel);
                NewsAvvisiResponse response = client.GetNewsAvvisi(new NewsAvvisiRequest { idApplicazione = idApplicazione, tipo = tipoMessaggio });
                // A null response or list gives an empty list. Testo falls back to the short
                // description, dates are formatted dd/MM/yyyy, Visibile is true for any non-zero
                // visibility, and Download is set only when a URL is present.
                return (response?.listaNewsAvvisi ?? []).Select(news => new Messaggio
                {
                    Tipo = news.priorita,
                    Visibile = news.visibilita != 0,
                    Titolo = news.titolo,
                    Testo = news.descrizioneEstesa ?? news.descrizioneBreve,
                    DataMessaggio = news.dataCreazione.ToString("dd/MM/yyyy"),
                    DataValiditaDA = news.dataInizioVisualizzazione.ToString("dd/MM/yyyy"),
                    DataValiditaA = news.dataFineVisualizzazione.ToString("dd/MM/yyyy"),
                    Download = String.IsNullOrEmpty(news.url) ? null : new Download { Label = news.descrizioneUrl, Url = news.url }
                }).ToList();
            }
            catch (Exception ex)
            {
                // Null signals a failure, which callers can tell apart from the empty list
                // returned when there is no news.
                Root.Logger.ScriviLogErrore("Errore nella lettura dei messaggi", ex);
                return null;
            }
        }

        /// <summary>
        /// Reads an embedded resource under the "LANDERIO.Validatore.Resources." prefix as text. An
        /// unknown name yields a null stream, and the StreamReader constructor throws on it.
        /// </summary>
        private static string LetturaRisorsa(string nomeRisorsa)
        {
            using Stream risorsa = Assembly.GetExecutingAssembly().GetManifestResourceStream("LANDERIO.Validatore.Resources." + nomeRisorsa);
            using StreamReader reader = new StreamReader(risorsa);
            return reader.ReadToEnd();
        }
    }
}
