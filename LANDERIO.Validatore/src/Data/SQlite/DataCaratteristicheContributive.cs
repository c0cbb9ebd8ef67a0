/*
 * Contribution characteristics pipeline for a declaration file. The registration numbers or
 * companies are extracted from the XML, either through LINQ to XML or through XSLT run by
 * Root.TrasformazioneData. They are then looked up through Root.RisorseInternetHttpData, and the
 * resulting models are stored in SQLite tables via generic reflection over their properties. The
 * stored rows are later read back to add characteristics nodes to a copy of the file, and lists
 * can be exported as pipe-separated CSV. Persistence and archive reads share the Colonna mapping,
 * and both write and match missing values as empty strings. Most steps log errors through
 * Root.Logger and return null, empty or default values rather than throwing.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;
using Microsoft.Data.Sqlite;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using WS_CC = ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Validatore.Data.SQLite
{
    /// <summary>
    /// Caratteristiche contributive dei flussi della denuncia: estrazione dal file TCTL, lettura dal
    /// servizio, archiviazione su SQLite, arricchimento del file ed esportazione CSV.
    /// </summary>
    internal class DataCaratteristicheContributive : IDataCaratteristicheContributive
    {
        /// <summary>
        /// Shared database wrapper from the constructor, used by the persistence and archive reads;
        /// its Connection is used to open transactions.
        /// </summary>
        private readonly SQlite.SqliteDatabase sqliteDatabase;

        public DataCaratteristicheContributive(SQlite.SqliteDatabase istanzaSqliteDatabase)
        {
            sqliteDatabase = istanzaSqliteDatabase;
        }

        #region Estrazioni
        /// <summary>
        /// Emens numbers come from AziendaDichiarante elements and PosContributive numbers from
        /// PosContributiva elements; both go through EstrazioneMatricole, which tags each CCData
        /// with the given TipoCC.
        /// </summary>
        CCData[] IDataCaratteristicheContributive.EstrazioneMatricoleEmens(string xmlInput) => EstrazioneMatricole(xmlInput, "AziendaDichiarante", TipiCC.Emens_ListaDenunceIndividuali);

        CCData[] IDataCaratteristicheContributive.EstrazioneMatricolePosContributive(string xmlInput) => EstrazioneMatricole(xmlInput, "PosContributiva", TipiCC.Uniemens_PosContributive);

        /// <summary>
        /// Lo stylesheet scrive dal TCTL la RichiestaVerifica (DatiDMA) accanto al file; null se la
        /// trasformazione o la lettura falliscono.
        /// </summary>
        DatiDMA IDataCaratteristicheContributive.EstrazioneAziendePosPa(string rwPercorsoControlliBase, string aziendeStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput)
        {
            try
            {
                // The request is written as RichiestaVerifica.xml in the folder of xmlInput.
                // scriptDLL is cast to object so the call binds at compile time instead of through
                // dynamic dispatch. rwPercorsoControlliBase is not used by this call.
                string richiesta = Root.TrasformazioneData.TrasformazioneXSLT(xmlInput, aziendeStylesheet, (object)scriptDLL, Path.Combine(Path.GetDirectoryName(xmlInput), "RichiestaVerifica.xml"), runtimeDLLNamespace);
                if (richiesta == null)
                    return null;
                using var stream = File.OpenRead(richiesta);
                // The XML root must match RichiestaVerifica, otherwise Deserialize throws and the
                // handler returns null.
                return ((RichiestaVerifica)new XmlSerializer(typeof(RichiestaVerifica)).Deserialize(stream)).DatiDMA;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'estrazione delle aziende PosPa", ex);
                return null;
            }
        }

        /// <summary>
        /// Lo stylesheet scrive in carContr_DMAG_DS il DataSet della richiesta (PosDMAGCC), che viene
        /// riletto; null se la trasformazione fallisce.
        /// </summary>
        DataSet IDataCaratteristicheContributive.EstrazioneMatricolePosAgri(string rwPercorsoControlliBase, string aziendeStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput, string carContr_DMAG_DS)
        {
            try
            {
                // carContr_DMAG_DS is both the output path of the transformation and the file read
                // back below.
                if (Root.TrasformazioneData.TrasformazioneXSLT(xmlInput, aziendeStylesheet, (object)scriptDLL, carContr_DMAG_DS, runtimeDLLNamespace) == null)
                    return null;
                var dataSet = new DataSet();
                // ReadXml infers the tables and columns from the file, because no schema is loaded
                // first.
                dataSet.ReadXml(carContr_DMAG_DS);
                return dataSet;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'estrazione delle matricole PosAgri", ex);
                return null;
            }
        }

        /// <summary>
        /// Una riga PosSportSpet (CodiceGruppo, NumeroAttivita, Periodo = AnnoMeseDenuncia) per ogni
        /// attività distinta delle sezioni PosSportSpet.
        /// </summary>
        DataSet IDataCaratteristicheContributive.EstrazioneMatricolePosSportSpet(string xmlInput)
        {
            // The DataSet is created outside the try block, so it is returned even on error. If
            // loading the XML fails, the PosSportSpet table exists with no rows.
            var dataSet = new DataSet();
            try
            {
                var tabella = dataSet.Tables.Add("PosSportSpet");
                tabella.Columns.Add("CodiceGruppo");
                tabella.Columns.Add("NumeroAttivita");
                tabella.Columns.Add("Periodo");
                // Every element inside or equal to a PosSportSpet section that has both
                // CodiceGruppo and NumeroAttivita children counts as an activity, and Periodo is
                // looked up through the ancestors. Nested sections visit some elements twice, but
                // Distinct on the value tuple keeps one row per group, number and period.
                var attivita = XDocument.Load(xmlInput).Descendants("PosSportSpet").SelectMany(p => p.DescendantsAndSelf())
                    .Where(e => e.Element("CodiceGruppo") != null && e.Element("NumeroAttivita") != null)
                    .Select(e => ((string)e.Element("CodiceGruppo"), (string)e.Element("NumeroAttivita"), Valore(e, "AnnoMeseDenuncia"))).Distinct();
                foreach (var (codiceGruppo, numeroAttivita, periodo) in attivita)
                    tabella.Rows.Add(codiceGruppo, numeroAttivita, periodo);
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'estrazione delle matricole PosSportSpet", ex);
            }
            return dataSet;
        }
        #endregion

        #region Lettura dal servizio
        /// <summary>
        /// Emens and PosContributive share the same service call; the TipoCC of each result is
        /// taken from the matching input in LetturaCC.
        /// </summary>
        List<CCModel> IDataCaratteristicheContributive.LetturaCCEmens(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl) => LetturaCC(listaMatricole, impostazioniApplicazione, endpointUrl);

        List<CCModel> IDataCaratteristicheContributive.LetturaCCPosContributive(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl) => LetturaCC(listaMatricole, impostazioniApplicazione, endpointUrl);

        /// <summary>
        /// Eccezioni e risposte nulle sono gestite dal servizio, che ripete la chiamata.
        /// </summary>
        WS_CC.VerificaAnagraficaExLANNOVANResult IDataCaratteristicheContributive.LetturaVerificaTrasmissibilitaPosPa(Azienda[] Aziende, string endpointUrl, ConfigurazioniModel configurazioniModel)
        {
            // Maps the entity companies onto the service types. A null ArrayOfEnteSede or period
            // list leaves the matching array null. GiornoInizio and GiornoFine are parsed with the
            // current culture, and an unparsable value throws here.
            var aziende = Aziende.Select(a => new WS_CC.Azienda
            {
                annoMeseDenunciaField = a.AnnoMeseDenuncia,
                cFAziendaField = a.CFAzienda,
                pRGAZIENDAField = a.PRGAZIENDA,
                enteAppartenenzaField = a.ArrayOfEnteSede?.Select(e => new WS_CC.EnteAppartenenza
                {
                    cFAziendaField = e.EnteAppartenenza?.CFAzienda,
                    pRGAZIENDAField = e.EnteAppartenenza?.PRGAZIENDA,
                    periodoField = e.ArrayOfPeriodo?.Periodi?.Select(p => new WS_CC.Periodo { giornoInizioField = DateTime.Parse(p.GiornoInizio), giornoFineField = DateTime.Parse(p.GiornoFine) }).ToArray()
                }).ToArray()
            }).ToArray();
            return Root.RisorseInternetHttpData.InterrogaServizioExLannovan(aziende, endpointUrl, configurazioniModel);
        }

        /// <summary>
        /// Una AziendaInput per azienda, con le coppie ente/sede senza doppioni; gli errori del
        /// servizio (aziende sconosciute) restano nel modello restituito.
        /// </summary>
        CCPosPaResponseModel IDataCaratteristicheContributive.LetturaCCPosPa(Azienda[] listaAziende, ConfigurazioniModel impostazioniApplicazione, string endpointUrl)
        {
            try
            {
                // A null ArrayOfEnteSede becomes an empty EntiSedi array. Ente/sede pairs are made
                // unique with EnteSedeInputComparer before sending.
                var request = new WS_CC.CCPubblicoRequest
                {
                    DataList = listaAziende.Select(a => new WS_CC.AziendaInput
                    {
                        AnnoMeseDenuncia = a.AnnoMeseDenuncia,
                        CodFiscEnteDich = a.CFAzienda,
                        CodLannovanEnteDich = a.PRGAZIENDA,
                        EntiSedi = (a.ArrayOfEnteSede ?? []).Select(e => new WS_CC.EnteSedeInput { EnteAppartenenza = Ente(e.EnteAppartenenza), SedeServizio = Ente(e.SedeServizio) }).Distinct(new EnteSedeInputComparer()).ToArray()
                    }).ToArray()
                };
                var response = Root.RisorseInternetHttpData.LeggiDatiCCPosPaDaServizio(request, endpointUrl, impostazioniApplicazione);
                // A null response becomes an empty model, the same result the handler returns on
                // an exception.
                return response == null ? new CCPosPaResponseModel() : CCPosPaResponseModel.MapCCPosPaResponseModel(response);
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nella lettura delle caratteristiche contributive PosPa", ex);
                return new CCPosPaResponseModel();
            }
        }

        /// <summary>
        /// Both conversions copy every model property whose name matches a column of the row, via
        /// ConvertiInModello.
        /// </summary>
        PosAgriModel IDataCaratteristicheContributive.ConvertiInModelloPosAgri(DataRow riga) => ConvertiInModello<PosAgriModel>(riga);

        PosSportSpetModel IDataCaratteristicheContributive.ConvertiInModelloPosSportSpet(DataRow riga) => ConvertiInModello<PosSportSpetModel>(riga);
        #endregion

        #region Archivio
        /// <summary>
        /// TipoCC is stored as an int, so the filter passes the enum's numeric value; Emens and
        /// PosContributive share the cc table and are told apart by it.
        /// </summary>
        CCModel IDataCaratteristicheContributive.LeggiCaratteristicaPosContributivaArchiviata(string matricola, string annoMese, TipiCC tipoCC)
            => LeggiArchiviata<CCModel>("cc", ("Matricola", matricola), ("AnnoMese", annoMese), ("TipoCC", (int)tipoCC));

        CCPosPaModel IDataCaratteristicheContributive.LeggiCaratteristicaPosPaArchiviata(string cfAzienda, string annoMeseDenuncia, string PRGAzienda)
            => LeggiArchiviata<CCPosPaModel>("ccpospa", ("CFAzienda", cfAzienda), ("AnnoMeseDenuncia", annoMeseDenuncia), ("PRGAzienda", PRGAzienda), ("TipoCC", (int)TipiCC.Uniemens_PosPa));

        /// <summary>
        /// Ente rows share the ccpospa table with company rows and are told apart by TipoCC
        /// Uniemens_PosPaEnteApp and the two ente columns.
        /// </summary>
        CCPosPaModel IDataCaratteristicheContributive.LeggiCaratteristicaPosPaEnteAppArchiviata(string cfAzienda, string annoMeseDenuncia, string PRGAzienda, string CFAziendaEnteApp, string PRGAziendaEnteApp)
            => LeggiArchiviata<CCPosPaModel>("ccpospa", ("CFAzienda", cfAzienda), ("AnnoMeseDenuncia", annoMeseDenuncia), ("PRGAzienda", PRGAzienda), ("CFAziendaEnteApp", CFAziendaEnteApp), ("PRGAziendaEnteApp", PRGAziendaEnteApp), ("TipoCC", (int)TipiCC.Uniemens_PosPaEnteApp));

        /// <summary>
        /// Persistenza returns null on error, which these wrappers turn into an empty list, the
        /// same result as empty input.
        /// </summary>
        List<CCModel> IDataCaratteristicheContributive.PersistenzaCCEmens(IEnumerable<CCModel> result) => Persistenza("cc", result.ToList()) ?? new();

        List<CCModel> IDataCaratteristicheContributive.PersistenzaCCPosContributive(IEnumerable<CCModel> result) => Persistenza("cc", result.ToList()) ?? new();

        List<CCPosPaModel> IDataCaratteristicheContributive.PersistenzaCCPosPa(IEnumerable<CCPosPaModel> result) => Persistenza("ccpospa", result.ToList()) ?? new();

        /// <summary>
        /// True when the insert committed, including for an empty list; false only when Persistenza
        /// failed.
        /// </summary>
        bool IDataCaratteristicheContributive.PersistenzaCCPosAgri(IEnumerable<PosAgriModel> listaCCPosAgri) => Persistenza("posagri", listaCCPosAgri.ToList()) != null;

        bool IDataCaratteristicheContributive.PersistenzaCCPosSportSpet(List<PosSportSpetModel> listaCcPosSportSpet) => Persistenza("possportspet", listaCcPosSportSpet) != null;
        #endregion

        #region Arricchimento
        /// <summary>
        /// ToList takes a snapshot before nodes are added. A number with no archived row yields
        /// null, and XElement.Add ignores null, so that element is left unchanged.
        /// </summary>
        string IDataCaratteristicheContributive.ArricchimentoEmens(string zipFolder, string tctlFile)
            => Arricchimento(zipFolder, tctlFile, documento => documento.Descendants("AziendaDichiarante").ToList().ForEach(azienda =>
                azienda.Add(((IDataCaratteristicheContributive)this).LeggiCaratteristicaPosContributivaArchiviata(Valore(azienda, "Matricola"), Valore(azienda, "AnnoMeseDenuncia"), TipiCC.Emens_ListaDenunceIndividuali)?.CreaNodoCCEmens())));

        string IDataCaratteristicheContributive.ArricchimentoCCPosContributive(string zipFolder, string tctlFile)
            => Arricchimento(zipFolder, tctlFile, documento => documento.Descendants("PosContributiva").ToList().ForEach(posizione =>
                posizione.Add(((IDataCaratteristicheContributive)this).LeggiCaratteristicaPosContributivaArchiviata(Valore(posizione, "Matricola"), Valore(posizione, "AnnoMeseDenuncia"), TipiCC.Uniemens_PosContributive)?.CreaNodoCCUniemens())));

        /// <summary>
        /// Ogni PosPA riceve le caratteristiche dell'azienda (CFAzienda, AnnoMeseDenuncia, PRGAZIENDA);
        /// ogni elemento con un EnteAppartenenza (CFAzienda, PRGAZIENDA) quelle del suo ente.
        /// </summary>
        string IDataCaratteristicheContributive.ArricchimentoCCPosPa(string zipFolder, string tctlFile)
        {
            // Explicit interface members are callable only through the interface, hence this typed
            // reference.
            IDataCaratteristicheContributive dati = this;
            return Arricchimento(zipFolder, tctlFile, documento =>
            {
                foreach (var posPa in documento.Descendants("PosPA").ToList())
                {
                    // The company keys are read once per PosPA and looked up through the ancestors
                    // when missing on the PosPA itself.
                    string cfAzienda = Valore(posPa, "CFAzienda"), annoMese = Valore(posPa, "AnnoMeseDenuncia"), prgAzienda = Valore(posPa, "PRGAZIENDA");
                    // The ente node is added to the parent of EnteAppartenenza, next to it rather
                    // than inside. If no archived row exists, Add(null) adds nothing.
                    foreach (var ente in posPa.Descendants("EnteAppartenenza").ToList())
                        ente.Parent.Add(dati.LeggiCaratteristicaPosPaEnteAppArchiviata(cfAzienda, annoMese, prgAzienda, (string)ente.Element("CFAzienda"), (string)ente.Element("PRGAZIENDA"))?.CreaNodoCCPosPaEnteSede());
                    // The company node is added last, after the ente nodes of the same PosPA.
                    posPa.Add(dati.LeggiCaratteristicaPosPaArchiviata(cfAzienda, annoMese, prgAzienda)?.CreaNodoCCPosPa());
                }
            });
        }

        /// <summary>
        /// Lo stylesheet dei controlli legge con document() il DataSet delle caratteristiche scritto
        /// dal chiamante prima della trasformazione.
        /// </summary>
        string IDataCaratteristicheContributive.ArricchimentoCCConXSLT(string rwPercorsoControlliBase, string inserimentoConXSLTStylesheet, string runtimeDLLNamespace, dynamic scriptDLL, string xmlInput, string xmlOutput)
            => Root.TrasformazioneData.TrasformazioneXSLT(xmlInput, inserimentoConXSLTStylesheet, (object)scriptDLL, xmlOutput, runtimeDLLNamespace);
        #endregion

        #region Esportazioni
        /// <summary>
        /// Every export delegates to EsportazioneCsv, so all share its format and its empty-array
        /// result on error.
        /// </summary>
        byte[] IDataCaratteristicheContributive.EsportazioneCsvCCEmens(List<CCModel> listaCC, string percorsoDiSalvataggio) => EsportazioneCsv(listaCC, percorsoDiSalvataggio);

        byte[] IDataCaratteristicheContributive.EsportazioneCsvCCPosContributive(List<CCModel> listaCC, string percorsoDiSalvataggio) => EsportazioneCsv(listaCC, percorsoDiSalvataggio);

        byte[] IDataCaratteristicheContributive.EsportazioneCsvCCPosAgri(List<PosAgriModel> listaCCPosAgri, string percorsoDiSalvataggio) => EsportazioneCsv(listaCCPosAgri, percorsoDiSalvataggio);

        byte[] IDataCaratteristicheContributive.EsportazioneCsvCCPosSportSpet(List<PosSportSpetModel> listaCCPosSportSpet, string percorsoDiSalvataggio) => EsportazioneCsv(listaCCPosSportSpet, percorsoDiSalvataggio);

        byte[] IDataCaratteristicheContributive.EsportazioneCsvCCPosPa(List<CCPosPaModel> listaCC, string percorsoDiSalvataggio) => EsportazioneCsv(listaCC, percorsoDiSalvataggio);
        #endregion

        #region "Metodi privati"
        /// <summary>
        /// Una CCData per matricola e AnnoMeseDenuncia (yyyy-MM, letto dal contenitore o dai suoi
        /// antenati) di ogni contenitore; vuoto in caso di errore.
        /// </summary>
        private static CCData[] EstrazioneMatricole(string xmlInput, string contenitore, TipiCC tipoCC)
        {
            // A missing Matricola or AnnoMeseDenuncia throws inside the query, for example through
            // Replace on null or int.Parse. The handler then returns an empty array, so one bad
            // element empties the whole result.
            try
            {
                // The hyphen is removed before parsing, so a yyyy-MM value becomes the integer
                // yyyyMM. Distinct on the (Matricola, Periodo) tuple keeps one CCData per number
                // and month, with the start and end of the period both set to that month.
                return XDocument.Load(xmlInput).Descendants(contenitore)
                    .Select(e => (Matricola: Valore(e, "Matricola"), Periodo: int.Parse(Valore(e, "AnnoMeseDenuncia").Replace("-", ""))))
                    .Distinct()
                    .Select(m => new CCData { TipoCC = tipoCC, Matricola = m.Matricola, PeriodoCompetenzaInizio = m.Periodo, PeriodoCompetenzaInizioSpecified = true, PeriodoCompetenzaFine = m.Periodo, PeriodoCompetenzaFineSpecified = true })
                    .ToArray();
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'estrazione delle matricole", ex);
                return [];
            }
        }

        /// <summary>
        /// Le matricole che il servizio non riconosce (Esito diverso da 0) restano fuori dalla lista,
        /// con un avviso.
        /// </summary>
        private static List<CCModel> LetturaCC(CCData[] listaMatricole, ConfigurazioniModel impostazioniApplicazione, string endpointUrl)
        {
            // Results collected before an exception are kept, because the handler falls through to
            // the return of the list.
            var lista = new List<CCModel>();
            try
            {
                // CCData non è un tipo del contratto: la richiesta porta CaratteristicheContributiveData2.
                var request = new WS_CC.GetCaratteristicheContributiveRequest2
                {
                    DataList = listaMatricole.Select(m => new WS_CC.CaratteristicheContributiveData2 { Matricola = m.Matricola, PeriodoCompetenzaInizio = m.PeriodoCompetenzaInizio, PeriodoCompetenzaInizioSpecified = true, PeriodoCompetenzaFine = m.PeriodoCompetenzaFine, PeriodoCompetenzaFineSpecified = true }).ToArray(),
                    RichiestaDettaglioSospensioni = true,
                    RichiestaDettaglioSospensioniSpecified = true
                };
                // A null response or DataList gives an empty loop, and so an empty list.
                foreach (var cc in Root.RisorseInternetHttpData.LeggiDatiDaServizio(request, endpointUrl, impostazioniApplicazione)?.DataList ?? [])
                {
                    if (cc.Esito == 0)
                        lista.Add(CCModel.MapCCModel(listaMatricole.First(m => m.Matricola == cc.Matricola).TipoCC, cc));
                    else
                        Root.Logger.ScriviLogWarning($"Caratteristiche contributive non disponibili per la matricola {cc.Matricola}: {cc.Messaggio}");
                }
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nella lettura delle caratteristiche contributive", ex);
            }
            return lista;
        }

        /// <summary>
        /// Maps an ente onto the service input, keeping null as null so the pair's missing side
        /// stays absent.
        /// </summary>
        private static WS_CC.EnteAppSedeSerInput Ente(EnteNoCar ente) => ente == null ? null : new WS_CC.EnteAppSedeSerInput { CodFiscEnte = ente.CFAzienda, CodLannovanEnte = ente.PRGAZIENDA };

        /// <summary>
        /// Valore del primo figlio con quel nome dell'elemento o del suo antenato più vicino.
        /// </summary>
        private static string Valore(XElement elemento, string nome) => (string)elemento.AncestorsAndSelf().Select(a => a.Element(nome)).FirstOrDefault(e => e != null);

        /// <summary>
        /// Le colonne portano i nomi delle proprietà del modello, tranne StringCA della tabella cc.
        /// </summary>
        private static string Colonna(PropertyInfo proprieta) => proprieta.Name == nameof(CCModel.StringaCA) ? "StringCA" : proprieta.Name;

        /// <summary>
        /// Modello da una riga del DataSet del servizio: ogni proprietà dalla colonna omonima.
        /// </summary>
        private static T ConvertiInModello<T>(DataRow riga) where T : new()
        {
            // Only properties named like a column are set, each with the cell's ToString(). A
            // DBNull cell becomes an empty string, and a property that is not a string makes
            // SetValue throw.
            var modello = new T();
            foreach (var proprieta in typeof(T).GetProperties().Where(p => riga.Table.Columns.Contains(p.Name)))
                proprieta.SetValue(modello, riga[proprieta.Name].ToString());
            return modello;
        }

        /// <summary>
        /// Scrive la lista in una transazione; i modelli con Id ricevono i successivi a quelli della
        /// tabella. Null in caso di errore.
        /// </summary>
        private List<T> Persistenza<T>(string tabella, List<T> lista)
        {
            // If any insert throws, the transaction is disposed without Commit, so no row of the
            // list is kept. The handler returns null, but Ids already set on the models stay set.
            try
            {
                var proprieta = typeof(T).GetProperties();
                var id = typeof(T).GetProperty("Id");
                // For a model with an Id property, the ids continue from GetNextId. If it returns
                // 10, three models get 10, 11 and 12, and the returned list carries those ids.
                long prossimoId = id == null ? 0 : sqliteDatabase.GetNextId(tabella);
                // Column names come from Colonna and parameter names from the property names, so
                // StringaCA is written to StringCA through @StringaCA.
                string query = $"INSERT INTO '{tabella}' ({string.Join(", ", proprieta.Select(Colonna))}) VALUES ({string.Join(", ", proprieta.Select(p => "@" + p.Name))})";
                using var transaction = sqliteDatabase.Connection.BeginTransaction();
                foreach (var modello in lista)
                {
                    id?.SetValue(modello, prossimoId++);
                    // Null values are stored as empty strings and enums as their int value.
                    // LeggiArchiviata matches null filter values against the same empty string.
                    sqliteDatabase.ExecuteOperationQuery(query, proprieta.Select(p => new SqliteParameter("@" + p.Name, p.GetValue(modello) switch { null => string.Empty, Enum e => Convert.ToInt32(e), var v => v })).ToList(), transaction);
                }
                transaction.Commit();
                return lista;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore($"Errore nella persistenza delle caratteristiche contributive ({tabella})", ex);
                return null;
            }
        }

        private T LeggiArchiviata<T>(string tabella, params (string Colonna, object Valore)[] filtri) where T : new()
        {
            try
            {
                // Each filter becomes a "Colonna = @Colonna" condition joined by AND, and the
                // table name is placed between single quotes.
                string query = $"SELECT * FROM '{tabella}' WHERE {string.Join(" AND ", filtri.Select(f => $"{f.Colonna} = @{f.Colonna}"))}";
                using var reader = sqliteDatabase.ExecuteQuery(query, filtri.Select(f => new SqliteParameter("@" + f.Colonna, f.Valore ?? string.Empty)).ToList());
                // When no row matches, the method returns default, which is null for the class
                // models, and the callers' ?. calls then add nothing.
                if (!reader.Read())
                    return default;
                var modello = new T();
                foreach (var proprieta in typeof(T).GetProperties())
                {
                    // Columns are found by the Colonna mapping. Enums are rebuilt from the stored
                    // integer, and other values are converted with Convert.ChangeType, for example
                    // a SQLite long into an int property.
                    object valore = reader[Colonna(proprieta)];
                    proprieta.SetValue(modello, valore is DBNull ? null : proprieta.PropertyType.IsEnum ? Enum.ToObject(proprieta.PropertyType, valore) : Convert.ChangeType(valore, proprieta.PropertyType));
                }
                return modello;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore($"Errore nella lettura delle caratteristiche contributive archiviate ({tabella})", ex);
                return default;
            }
        }

        /// <summary>
        /// Applica l'arricchimento al TCTL e ne salva la copia in zipFolder (nome_CC.xml); null in
        /// caso di errore.
        /// </summary>
        private static string Arricchimento(string zipFolder, string tctlFile, Action<XDocument> arricchisci)
        {
            try
            {
                // The TCTL file on disk is not modified: the enriched document is saved as a new
                // file. For example, denuncia.xml becomes denuncia_CC.xml in zipFolder,
                // overwriting any earlier copy.
                var documento = XDocument.Load(tctlFile);
                arricchisci(documento);
                Directory.CreateDirectory(zipFolder);
                string ccFile = Path.Combine(zipFolder, Path.GetFileNameWithoutExtension(tctlFile) + "_CC.xml");
                documento.Save(ccFile);
                return ccFile;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'arricchimento del file con le caratteristiche contributive", ex);
                return null;
            }
        }

        /// <summary>
        /// Intestazione con i nomi delle proprietà, una riga per modello, campi separati da '|';
        /// restituisce i byte del file, vuoto in caso di errore.
        /// </summary>
        private static byte[] EsportazioneCsv<T>(List<T> lista, string percorsoDiSalvataggio)
        {
            try
            {
                // The header row uses property names, not Colonna, so StringaCA keeps its own name
                // there. Values are written with their ToString and nulls as empty fields. An
                // existing file at the path is overwritten before its bytes are read back.
                var proprieta = typeof(T).GetProperties();
                File.WriteAllLines(percorsoDiSalvataggio, lista.Select(m => string.Join("|", proprieta.Select(p => p.GetValue(m)))).Prepend(string.Join("|", proprieta.Select(p => p.Name))));
                return File.ReadAllBytes(percorsoDiSalvataggio);
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Impossibile creare il file nel percorso desiderato", ex);
                return new byte[0];
            }
        }
        #endregion "Metodi privati"
    }
}
