/*
 * Prepares and tidies the validator's local working environment, and records in the shared SQLite
 * database which kinds of submission an XML input holds. At startup the environment method removes
 * a leftover Update folder and copies two image resources next to the application. It then creates
 * and empties the working tables in one transaction before reading the application settings. Other
 * methods delete older work folders, check that the input root has no default namespace, scan the
 * XML for known section elements, and store or read that set of flags in Tableflag. Except when
 * dropping the CC table, failures are logged through Root.Logger rather than thrown.
 */
using LANDERIO.Validatore.Business;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace LANDERIO.Validatore.Data.SQLite
{
    internal class DataAmbiente : IDataAmbiente
    {
        /// <summary>
        /// Database wrapper supplied by the caller; transactions are begun on its Connection and
        /// handed to its table helpers.
        /// </summary>
        private readonly SQlite.SqliteDatabase sqliteDatabase;

        public DataAmbiente(SQlite.SqliteDatabase istanzaSqliteDatabase)
        {
            sqliteDatabase = istanzaSqliteDatabase;
        }

        ConfigurazioniModel IDataAmbiente.PreparazioneAmbienteDiLavoro(string percorsoApplicazione, string password)
        {
            ConfigurazioniModel maschere = null;
            try
            {
                maschere = new()
                {
                    Endpoint1 = "https://servizi2.landerio.it/Servizi/",
                    Logging = "None",
                    Paginazione = 50,
                    Retry = 3,
                };

                string percorsoUpdate = Path.Combine(percorsoApplicazione, "Update");
                if (Directory.Exists(percorsoUpdate))
                {
                    // Read-only files would make the recursive delete fail, so their attributes
                    // are reset first.
                    ClearAttributes(percorsoUpdate);
                    Directory.Delete(percorsoUpdate, true);
                }

                // Each copy runs only if no blocking issue has been logged and the previous copy
                // succeeded; the table setup below depends on the same condition.
                bool image = Root.FileSystemData.CopiaRisorsaSuFile("closef.gif", Path.Combine(percorsoApplicazione, "closef.gif"));
                if (!Root.Logger.Issues.ThereAreBlockingIssues & image)
                {
                    image = Root.FileSystemData.CopiaRisorsaSuFile("openf.gif", Path.Combine(percorsoApplicazione, "openf.gif"));
                }
                // Tables are created before they are emptied, so each cleanup finds its table. If
                // any step throws, the transaction is disposed uncommitted and the catch below
                // returns null.
                if (!Root.Logger.Issues.ThereAreBlockingIssues & image)
                {
                    using Microsoft.Data.Sqlite.SqliteTransaction transaction = sqliteDatabase.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                    Root.Logger.Configura();
                    sqliteDatabase.CreazioneTabellaCC(transaction);
                    sqliteDatabase.CreazioneTabelleCCPosPa(transaction);

                    sqliteDatabase.CreazioneTabellaConfigurazioni(transaction);

                    sqliteDatabase.CreazioneTabellaErrori(transaction);

                    sqliteDatabase.CreazioneTabellaFlussiDenunce(transaction);

                    sqliteDatabase.CreazioneTabellaValidazione(transaction);

                    sqliteDatabase.CreazioneTabellaPosAgri(transaction);
                    sqliteDatabase.CreazioneTabellaCCPosSportSpet(transaction);

                    sqliteDatabase.PuliziaTabellaCC(transaction);
                    sqliteDatabase.PuliziaTabellaCCPosPa(transaction);
                    sqliteDatabase.PuliziaTabellaPosAgri(transaction);
                    sqliteDatabase.PuliziaTabellaCCPosSportSpet(transaction);
                    sqliteDatabase.PuliziaTabellaErrori(transaction);
                    sqliteDatabase.PuliziaTabellaFlussiDenunce(transaction);
                    sqliteDatabase.PuliziaTabellaValidazione(transaction);
                    transaction.Commit();
                }
                // The returned settings come from this read, which also runs when the table setup
                // above was skipped.
                maschere = Root.ApplicazioneData.LetturaImpostazioniApplicazione(password);
            }
            catch (Exception ex)
            {
                // Any failure, including one in the settings read, yields null, so callers can
                // tell that preparation failed.
                maschere = null;
                Root.Logger.ScriviLogErrore("Errore durante la preparazione ambiente", ex);
            }
            return maschere;
        }

        void IDataAmbiente.PuliziaElaborazioniPrecedenti(string currentPath)
        {
            try
            {
                // Maps each direct subfolder path to its creation time; files lying directly in
                // currentPath are not touched.
                Dictionary<string, DateTime> directoryInformation = Directory.GetDirectories(currentPath).ToDictionary(k => k, v => Directory.GetCreationTime(v));
                List<string> directoryList = directoryInformation.Keys.ToList();
                // Only the newest folder created today is kept. Example: A created yesterday, B
                // today at 09:00, C today at 11:00 gives lastDir C, so A and B are deleted. If no
                // folder is from today, FirstOrDefault yields a default pair whose Key is null,
                // and every folder is deleted.
                string? lastDir = directoryInformation.Where(d => d.Value.Date == DateTime.Now.Date).OrderByDescending(d => d.Value).FirstOrDefault().Key;
                if (!string.IsNullOrEmpty(lastDir))
                {
                    directoryList = directoryList.Where(d => d != lastDir).ToList();
                }
                foreach (string docName in directoryList)
                {
                    ClearAttributes(docName);
                    Directory.Delete(docName, true);
                }
            }
            catch (Exception ex)
            {
                // A failure stops the loop at that folder and is only logged as a warning; folders
                // not yet reached stay on disk.
                Root.Logger.ScriviLogWarning("Errore nella eliminazione delle cartelle di lavoro precedenti", ex);
            }
        }

        void IDataAmbiente.ControllaNamespace(string xmlInput)
        {
            try
            {
                // The whole document is loaded; a parse error also lands in the catch and is
                // logged as an error.
                XDocument flussoXML = XDocument.Load(xmlInput);
                // A root that declares a default namespace is reported as non-conforming. Nothing
                // is returned, so the outcome is visible only through the logger's issues.
                if (!string.IsNullOrEmpty(flussoXML.Root.GetDefaultNamespace().NamespaceName))
                {
                    Root.Logger.ScriviLogErrore("Il file in input contiene elementi non conformi.", null);
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Non è stato possibile determinare la conformità del file di iput.", ex);
            }
        }

        FlagModel IDataAmbiente.DeterminazioneFlussoDenunce(string xmlFile)
        {
            FlagModel flagModel = new();
            try
            {
                // The file is streamed node by node instead of being loaded whole.
                using (XmlReader reader = XmlReader.Create(xmlFile))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // reader.Name includes any prefix, so only unprefixed elements with
                            // these exact names set a flag.
                            switch (reader.Name)
                            {
                                case "DenunceRetributiveMensili":
                                    flagModel.Emens = true;
                                    break;

                                case "PosContributiva":
                                    flagModel.PosContributiva = true;
                                    break;

                                case "ListaPosPA":
                                    flagModel.ListaPosPA = true;
                                    break;

                                case "PosSportSpet":
                                    flagModel.PosSportSpet = true;
                                    break;

                                case "PosAgri":
                                    flagModel.PosAgri = true;
                                    break;
                            }
                            // This break leaves the while loop. Once a DenunceRetributiveMensili
                            // element is met, reading stops, so the other flags reflect only
                            // elements that came before it.
                            if (flagModel.Emens)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A read or parse error returns null rather than partially set flags.
                flagModel = null;
                Root.Logger.ScriviLogErrore("Errore nella determinazione dei flags", ex);
            }
            return flagModel;
        }

        bool IDataAmbiente.PersistenzaFlussoDenunce(FlagModel dataModel)
        {
            bool rowCommitted = false;
            try
            {
                // A null model throws here; the error is logged and the method returns false.
                Root.Logger.ScriviLogInformativo($"Inizio - Emens:{dataModel.Emens}  UniEMensPosContributiva:{dataModel.PosContributiva} UniEMensListaPosPA:{dataModel.ListaPosPA} UniEMensPosSportSpet:{dataModel.PosSportSpet} UniEMensPosAgri:{dataModel.PosAgri}", null);
                using (var transaction = sqliteDatabase.Connection.BeginTransaction())
                {
                    string query = "INSERT INTO 'Tableflag' ( Emens, UniEMensPosContributiva, UniEMensListaPosPA, UniEMensPosSportSpet, UniEMensPosAgri ) VALUES ( @emens, @posContributiva, @listaPosPA, @posSportSpet, @posAgri )";
                    var parameters = new List<Microsoft.Data.Sqlite.SqliteParameter>
                    {
                        sqliteDatabase.CreateParameter("@emens", Microsoft.Data.Sqlite.SqliteType.Integer, dataModel.Emens),
                        sqliteDatabase.CreateParameter("@posContributiva", Microsoft.Data.Sqlite.SqliteType.Integer, dataModel.PosContributiva),
                        sqliteDatabase.CreateParameter("@listaPosPA", Microsoft.Data.Sqlite.SqliteType.Integer, dataModel.ListaPosPA),
                        sqliteDatabase.CreateParameter("@posSportSpet", Microsoft.Data.Sqlite.SqliteType.Integer, dataModel.PosSportSpet),
                        sqliteDatabase.CreateParameter("@posAgri", Microsoft.Data.Sqlite.SqliteType.Integer, dataModel.PosAgri)
                    };
                    // Exactly one affected row counts as success and is committed. Any other count
                    // is rolled back and the method returns false.
                    rowCommitted = sqliteDatabase.ExecuteOperationQuery(query, parameters, transaction) == 1;
                    if (rowCommitted)
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        transaction.Rollback();
                    }
                }
                Root.Logger.ScriviLogDebug("Fine lettura flags", null);
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'inserimento dei flags", ex);
            }
            return rowCommitted;
        }

        FlagModel IDataAmbiente.LetturaFlussoDenunce()
        {
            FlagModel flagModel = null;
            try
            {
                const string query = @"SELECT * FROM Tableflag";
                using var readerResult = sqliteDatabase.ExecuteQuery(query);
                // Only the first row the reader returns is mapped; with an empty table the result
                // stays null.
                if (readerResult.Read())
                {
                    // Integer columns convert to bool, with 0 becoming false and non-zero true. A
                    // conversion error leaves the result null, because the object is assigned only
                    // after every initialiser succeeds.
                    flagModel = new()
                    {
                        Emens = Convert.ToBoolean(readerResult["Emens"]),
                        PosContributiva = Convert.ToBoolean(readerResult["UniEMensPosContributiva"]),
                        ListaPosPA = Convert.ToBoolean(readerResult["UniEMensListaPosPA"]),
                        PosSportSpet = Convert.ToBoolean(readerResult["UniEMensPosSportSpet"]),
                        PosAgri = Convert.ToBoolean(readerResult["UniEMensPosAgri"])
                    };
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore durante la lettura dei flags", ex);
            }
            return flagModel;
        }

        /// <summary>
        /// There is no catch here: an exception propagates, and the using disposes the uncommitted
        /// transaction, which rolls it back.
        /// </summary>
        void IDataAmbiente.EliminazioneTabellaCC()
        {
            using Microsoft.Data.Sqlite.SqliteTransaction transaction = sqliteDatabase.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
            Root.Logger.Configura();
            sqliteDatabase.EliminazioneTabellaCC(transaction);
            transaction.Commit();
        }

        #region "Metodi privati"
        /// <summary>
        /// Walks the tree depth-first, handling subfolders before the folder's own files. Each file
        /// is set to Normal so a read-only flag cannot block Directory.Delete. Folder attributes
        /// are left as they are, and a missing folder is ignored.
        /// </summary>
        private void ClearAttributes(string currentDir)
        {
            if (Directory.Exists(currentDir))
            {
                string[] subDirs = Directory.GetDirectories(currentDir);
                foreach (string dir in subDirs)
                {
                    ClearAttributes(dir);
                }
                string[] files = Directory.GetFiles(currentDir);
                foreach (string file in files)
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                }
            }
        }
        #endregion "Metodi privati"
    }
}
