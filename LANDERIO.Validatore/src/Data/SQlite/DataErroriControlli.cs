/*
 * Stores, reads and transforms the errors produced by the semantic checks. Errors are deserialized
 * from an XML log into an Elaborazione, written to the SQLite table "errori" in one transaction,
 * and read back into ErroriControlliModel objects; the code list is joined with "|" on write and
 * split on read. ForzaturaErroriSemantici copies an input XML file and marks the matching
 * declaration elements as forced, listing their error codes. The export methods turn the XML log
 * into an Excel sheet, through a normalized LogValEdit.xml copy built on first use, or into a PDF.
 * Failures inside each method's try block are logged through Root.Logger and returned as null,
 * false or an empty list.
 */
namespace LANDERIO.Validatore.Data.SQLite
{
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using ClosedXML.Excel;
    using LANDERIO.Validatore.Business;
    using Microsoft.Data.Sqlite;
    using QuestPDF.Fluent;
    using LANDERIO.Validatore.Data.SQlite;
    using LANDERIO.Validatore.Data.SQlite.Helpers;
    using System.Text.RegularExpressions;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Gestione dati errori controlli.
    /// </summary>
    internal class DataErroriControlli : IDataErroriControlli
    {
        /// <summary>
        /// Istanza sqlite database.
        /// </summary>
        private SqliteDatabase sqliteDatabase;

        /// <summary>
        /// Initializza la classe.
        /// </summary>
        /// <param name="istanzaSqliteDatabase">istanza sqlitedatabase.</param>
        public DataErroriControlli(SqliteDatabase istanzaSqliteDatabase)
        {
            // The same database object supplies the connection and runs the queries in every
            // method; this class never opens or closes it.
            sqliteDatabase = istanzaSqliteDatabase;
        }

        /// <inheritdoc/>
        ElaborazioneErrore[] IDataErroriControlli.DeserializzaErroriSemantici(string filename)
        {
            // Stays null when the file cannot be read or deserialized, so callers get null rather
            // than an empty array.
            ElaborazioneErrore[] errori = null;
            try
            {
                using (var reader = XmlReader.Create(filename))
                {
                    // The "as" cast gives null for an unexpected root object, and the "?." below
                    // then leaves errori null.
                    var elaborazione = new XmlSerializer(typeof(Elaborazione)).Deserialize(reader) as Elaborazione;
                    Root.Logger.ScriviLogDebug("Fine Deserializzazione");
                    errori = elaborazione?.Errore;
                    // Every arg whose Value is null gets the placeholder "(assente)" so later
                    // consumers see text instead of null; errors without args are skipped.
                    errori?.ToList().ForEach(x =>
                    {
                        if (x.arg != null)
                        {
                            x.arg.Where(y => y.Value == null).ToList().ForEach(z =>
                            {
                                z.Value = "(assente)";
                            });
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Any exception lands here, including a missing file or malformed XML.
                errori = null;
                Root.Logger.ScriviLogErrore("La elaborazione non ha generato un file LogVal valido", e);
            }

            return errori;
        }

        /// <inheritdoc/>
        bool IDataErroriControlli.PersistenzaErroriSemantici(IEnumerable<ErroriControlliModel> listaErrori)
        {
            // Starts false, so an empty listaErrori never enters the loop, rolls back below and
            // returns false.
            bool esito = false;
            try
            {
                // All inserts share this transaction, so either every row is committed or none is.
                using (var transaction = sqliteDatabase.Connection.BeginTransaction())
                {
                    // Forzato is always inserted as false here, and CodErrore is stored as one
                    // pipe-joined string built by FormattaCodici.
                    string query = "INSERT INTO 'errori' " +
                                   " ( TipoDenuncia, Matricola, Qualifica, CodErrore, TipoContribuzione, TipoManodopera, AnnoMeseDenuncia, CFAzienda, CFLavoratore, CIDA, CIDASomministrata, Gravita, Forzato )" +
                                   "VALUES ( @TipoDenuncia, @Matricola, @Qualifica, @CodErrore, @TipoContribuzione, @TipoManodopera, @AnnoMeseDenuncia, @CFAzienda, @CFLavoratore, @CIDA, @CIDASomministrata, @Gravita, @Forzato)";
                    foreach (var errore in listaErrori)
                    {
                        var parameters = new List<SqliteParameter>
                        {
                            sqliteDatabase.CreateParameter("@TipoDenuncia", SqliteType.Integer, (int)errore.TipoDenuncia),
                            sqliteDatabase.CreateParameter("@Matricola", SqliteType.Text, errore.Matricola),
                            sqliteDatabase.CreateParameter("@Qualifica", SqliteType.Text, errore.Qualifica),
                            sqliteDatabase.CreateParameter("@CodErrore", SqliteType.Text, FormattaCodici(errore.CodErrore)),
                            sqliteDatabase.CreateParameter("@TipoContribuzione", SqliteType.Text, errore.TipoContribuzione),
                            sqliteDatabase.CreateParameter("@TipoManodopera", SqliteType.Text, errore.TipoManodopera),
                            sqliteDatabase.CreateParameter("@AnnoMeseDenuncia", SqliteType.Text, errore.AnnoMeseDenuncia),
                            sqliteDatabase.CreateParameter("@CFAzienda", SqliteType.Text, errore.CFAzienda),
                            sqliteDatabase.CreateParameter("@CFLavoratore", SqliteType.Text, errore.CFLavoratore),
                            sqliteDatabase.CreateParameter("@CIDA", SqliteType.Text, errore.CIDA),
                            sqliteDatabase.CreateParameter("@CIDASomministrata", SqliteType.Text, errore.CIDASomministrata),
                            sqliteDatabase.CreateParameter("@Gravita", SqliteType.Text, errore.Gravita),
                            sqliteDatabase.CreateParameter("@Forzato", SqliteType.Integer, false),
                        };

                        // An insert counts as successful only when exactly one row is affected.
                        esito = sqliteDatabase.ExecuteOperationQuery(query, parameters, transaction) == 1;

                        if (!esito)
                        {
                            Root.Logger.ScriviLogErrore("Errore nel salvataggio degli errori");
                            // Stops at the first failed insert and skips the remaining errors; the
                            // rollback below discards the rows already inserted.
                            break;
                        }
                    }

                    // Because the loop breaks on failure, esito is true here only if every insert
                    // succeeded.
                    if (esito)
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        transaction.Rollback();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown after BeginTransaction leaves the transaction uncommitted
                // when the using block disposes it.
                esito = false;
                Root.Logger.ScriviLogErrore("Errore nella persistenza dei dati", ex);
            }

            return esito;
        }

        /// <inheritdoc/>
        List<ErroriControlliModel> IDataErroriControlli.LetturaErroriSemantici()
        {
            var listaErrori = new List<ErroriControlliModel>();
            try
            {
                // Reads every row with no filter or ordering, and maps columns by name; Forzato is
                // not read back.
                string query = "SELECT * FROM errori";
                using (SqliteDataReader reader = sqliteDatabase.ExecuteQuery(query))
                {
                    while (reader.Read())
                    {
                        // CodErrore is split on "|", reversing FormattaCodici: "E1|E2" becomes
                        // ["E1", "E2"], and an empty string becomes a list with one empty element.
                        ErroriControlliModel errore = new ErroriControlliModel()
                        {
                            Gravita = Convert.ToInt32(reader["Gravita"]),
                            CFAzienda = Convert.ToString(reader["CFAzienda"]),
                            AnnoMeseDenuncia = Convert.ToString(reader["AnnoMeseDenuncia"]),
                            CFLavoratore = Convert.ToString(reader["CFLavoratore"]),
                            Matricola = Convert.ToString(reader["Matricola"]),
                            Qualifica = Convert.ToString(reader["Qualifica"]),
                            TipoContribuzione = Convert.ToString(reader["TipoContribuzione"]),
                            CIDA = Convert.ToString(reader["CIDA"]),
                            CIDASomministrata = Convert.ToString(reader["CIDASomministrata"]),
                            TipoDenuncia = (TipoDenuncia)Convert.ToInt32(reader["TipoDenuncia"]),
                            TipoManodopera = Convert.ToString(reader["TipoManodopera"]),
                            CodErrore = Convert.ToString(reader["CodErrore"]).Split("|").ToList(),
                        };
                        listaErrori.Add(errore);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows read before the failure are discarded, so a failed read returns the same
                // empty list as an empty table.
                listaErrori.Clear();
                Root.Logger.ScriviLogErrore("Errore nel recupero del log", ex);
            }

            return listaErrori;
        }

        /// <inheritdoc/>
        string IDataErroriControlli.ForzaturaErroriSemantici(List<ErroriControlliModel> listaErrori, string pathZip, string ccFile)
        {
            // Returned as null when anything fails, otherwise the path of the forced copy.
            string pathFileForzato = null;
            try
            {
                string nomeFileCcMenoEstensione = Path.GetFileNameWithoutExtension(ccFile);
                // For example, pathZip "out" and ccFile "in/denuncia.xml" give
                // "out/denuncia_Forz.xml", using the platform separator.
                pathFileForzato = $"{pathZip}{Path.DirectorySeparatorChar}{nomeFileCcMenoEstensione}_Forz.xml";

                if (!Directory.Exists(pathZip))
                {
                    Directory.CreateDirectory(pathZip);
                }

                // File.Copy without the overwrite flag throws if the target exists, so any earlier
                // forced copy is removed first.
                if (File.Exists(pathFileForzato))
                {
                    File.Delete(pathFileForzato);
                }

                File.Copy(ccFile, pathFileForzato);

                // All edits are made on the loaded copy in memory and saved once at the end;
                // ccFile itself is never modified.
                XDocument xDocument = XDocument.Load(pathFileForzato);
                // Holds every element of the document, so Elements("Azienda") below finds Azienda
                // elements that are direct children of any element.
                IEnumerable<XElement> aziende = xDocument.Descendants();
                foreach (var errore in listaErrori)
                {
                    // Qualifica is split on "-" into up to three parts: "A-B" gives "A", "B" and
                    // an empty third part, and only non-empty parts add a filter. A null Qualifica
                    // throws here, and the whole forcing then returns null.
                    var elenco = errore.Qualifica.Split("-");
                    string qualifica1 = elenco[0];
                    string qualifica2 = elenco.Length > 1 ? elenco[1] : string.Empty;
                    string qualifica3 = elenco.Length > 2 ? elenco[2] : string.Empty;

                    IEnumerable<XElement> denunce;
                    XElement denunciaDaForzare = null;
                    // Each declaration type selects a different element path, and only the first
                    // match is forced.
                    switch (errore.TipoDenuncia)
                    {
                        // This value, like any value not listed below, leaves denunciaDaForzare
                        // null, so nothing is added for this error.
                        case TipoDenuncia.NonForzabile:
                            Root.Logger.ScriviLogErrore("Presente errore non forzabile");
                            break;
                        // Matches on month, Matricola, worker tax code and Qualifica1; the filters
                        // that follow narrow the match further only when their values are present.
                        case TipoDenuncia.PosContributivaIndividuale:
                            denunce = aziende.Elements("Azienda")
                                             .Where(item => item.Descendants("AnnoMeseDenuncia").FirstOrDefault()?.Value == errore.AnnoMeseDenuncia)
                                             .Descendants("PosContributiva")
                                             .Where(item => item.Descendants("Matricola").FirstOrDefault()?.Value == errore.Matricola)
                                             .Descendants("DenunciaIndividuale")
                                             .Where(item => item.Descendants("CFLavoratore").FirstOrDefault()?.Value == errore.CFLavoratore && item.Descendants("Qualifica1").FirstOrDefault()?.Value == qualifica1);
                            if (!string.IsNullOrWhiteSpace(qualifica2))
                            {
                                denunce = denunce.Where(item => item.Descendants("Qualifica2").FirstOrDefault()?.Value == qualifica2);
                            }

                            if (!string.IsNullOrWhiteSpace(qualifica3))
                            {
                                denunce = denunce.Where(item => item.Descendants("Qualifica3").FirstOrDefault()?.Value == qualifica3);
                            }

                            if (!string.IsNullOrWhiteSpace(errore.TipoContribuzione))
                            {
                                denunce = denunce.Where(item => item.Descendants("TipoContribuzione").FirstOrDefault()?.Value == errore.TipoContribuzione);
                            }

                            denunciaDaForzare = denunce.FirstOrDefault();
                            break;
                        // Worker, qualification and contribution type are ignored here: the first
                        // DenunciaAziendale under the matching PosContributiva is taken.
                        case TipoDenuncia.PosContributivaAziendale:
                            denunce = aziende.Elements("Azienda")
                                             .Where(item => item.Descendants("AnnoMeseDenuncia").FirstOrDefault()?.Value == errore.AnnoMeseDenuncia)
                                             .Descendants("PosContributiva")
                                             .Where(item => item.Descendants("Matricola").FirstOrDefault()?.Value == errore.Matricola)
                                             .Descendants("DenunciaAziendale");

                            denunciaDaForzare = denunce.FirstOrDefault();
                            break;
                        // Both agricultural types target the PosAgri element, which must match
                        // CIDA, CIDASomministrata and TipoManodopera. A missing child element
                        // yields null, so it matches only a null field in the model.
                        case TipoDenuncia.PosAgri:
                        case TipoDenuncia.PosAgriDatiRetribuzione:
                            denunce = aziende.Elements("Azienda")
                                             .Where(item => item.Descendants("AnnoMeseDenuncia").FirstOrDefault()?.Value == errore.AnnoMeseDenuncia)
                                             .Descendants("PosAgri")
                                             .Where(item =>
                                             {
                                                 if (item.Descendants("CIDA").FirstOrDefault()?.Value == errore.CIDA)
                                                 {
                                                     if (item.Descendants("CIDASomministrata")?.FirstOrDefault()?.Value == errore.CIDASomministrata)
                                                     {
                                                         return item.Descendants("TipoManodopera")?.FirstOrDefault()?.Value == errore.TipoManodopera;
                                                     }
                                                 }

                                                 return false;
                                             });
                            denunciaDaForzare = denunce.FirstOrDefault();
                            break;
                    }

                    if(denunciaDaForzare != null)
                    {
                        // The forced element is marked with Forzato="1", once however many errors
                        // resolve to it. A "Forzature" container is inserted as its first child
                        // only when none already exists among its descendants, so repeated errors
                        // on the same element add to one container.
                        denunciaDaForzare.SetAttributeValue("Forzato", 1);

                        var forzature = denunciaDaForzare.Descendants("Forzature").FirstOrDefault();
                        if (forzature == null)
                        {
                            denunciaDaForzare?.AddFirst(new XElement("Forzature"));
                        }
                    }

                    // Finds the container just added or the one already present; it is null when
                    // no element matched, and the codes below are then skipped silently.
                    var elementoForzatura = denunciaDaForzare?.Descendants("Forzature").FirstOrDefault();

                    foreach (string errCod in errore.CodErrore)
                    {
                        // Each code keeps only the text before its first space, for example "E123
                        // descrizione" becomes "E123".
                        elementoForzatura?.Add(new XElement("Forzatura", errCod.Split(' ')[0]));
                    }
                }

                // The copy is saved even when no error matched an element, in which case it is an
                // unchanged copy of ccFile.
                xDocument.Save(pathFileForzato);
            }
            catch (Exception ex)
            {
                // The copy may already exist on disk, but null tells the caller the forcing
                // failed.
                pathFileForzato = null;
                Root.Logger.ScriviLogErrore("Errore nella forzatura", ex);
            }

            return pathFileForzato;
        }

        /// <summary>
        /// Formatta i codici di errore in un'unica stringa.
        /// </summary>
        /// <param name="lista">Lista da formattare.</param>
        /// <returns>Stringa formattata.</returns>
        private string FormattaCodici(List<string> lista)
        {
            // For example, ["E1", "E2"] first builds "E1|E2|", and the trailing "|" is then
            // removed to give "E1|E2". An empty list returns "", and a null list throws inside
            // PersistenzaErroriSemantici's try block.
            string stringa = string.Empty;

            lista.ForEach(item =>
            {
                stringa += $"{item}|";
            });

            // Removes only the single trailing separator added after the last code.
            if(stringa.Length > 0)
            {
                return stringa.Remove(stringa.Length - 1);
            }

            return stringa; 
        }

        /// <inheritdoc/>
        FileErrori IDataErroriControlli.EsportazioneExcelErrori(string logVal)
        {
            // LogValEdit.xml sits next to the log and holds its normalized form; once it exists,
            // later exports read it instead of logVal.
            string logValEdit = Path.GetDirectoryName(logVal) + Path.DirectorySeparatorChar + $"LogValEdit.xml";
            // Named by the current Unix time in milliseconds; the workbook stays on disk after its
            // bytes are returned.
            string file = Path.GetDirectoryName(logVal) + Path.DirectorySeparatorChar + $"{DateTimeOffset.Now.ToUnixTimeMilliseconds()}.xlsx";
            // Child elements with these names never become columns.
            List<string> colonneEscluse = new List<string>() { "BRMP", "BRCIG" };
            XDocument doc = null;
            try
            {
                if (File.Exists(logValEdit))
                {
                    doc = XDocument.Load(logValEdit);
                }
                else
                {
                    doc = XDocument.Load(logVal);
                    CreaLogValEdit(ref doc, logValEdit);
                }

                using (XLWorkbook file_excel = new XLWorkbook())
                {
                    var riga = 1;
                    List<string> colonne = new List<string>();

                    // First() throws when Inizio or Fine is missing, which makes the whole export
                    // return null.
                    string dataEsecuzione = doc.Descendants("Inizio").First().Value;
                    string dataTermine = doc.Descendants("Fine").First().Value;

                    // Layout: column 1 Inizio, column 2 left empty, column 3 Gravità, column 4
                    // Contesto, dynamic columns from 5, then Fine just after the last of them.
                    IXLWorksheet foglio = file_excel.Worksheets.Add("Erroricontrolli");
                    foglio.Cell(riga, 1).Value = "Inizio";
                    foglio.Cell(riga, 3).Value = "Gravità";
                    foglio.Cell(riga, 4).Value = "Contesto";
                    // Columns are the distinct child element names of all Errore elements, in the
                    // order they first appear.
                    colonne.AddRange(doc.Descendants("Errore").SelectMany((XElement x) => x.Elements().Where((XElement a) => !colonneEscluse.Contains(a.Name.ToString())).Select((XElement y) => y.Name.ToString())).Distinct());

                    for (int i= 0; i < colonne.Count; i++)
                    {
                        int colonna = 5 + i;
                        foglio.Cell(riga, colonna).Value = colonne[i];
                    }

                    // One past the last header cell: with three dynamic columns in 5–7, Fine goes
                    // in column 8; with none, it goes in column 5.
                    var lastColumn = foglio.LastCellUsed().Address.ColumnNumber +1;
                    // The header fill covers every column from 1 to Fine, including the empty
                    // column 2.
                    for(int i=1; i<= lastColumn; i++)
                    {
                        foglio.Cell(riga, i).Style.Fill.BackgroundColor = XLColor.FromArgb(0, 89, 128);
                    }

                    foglio.Cell(riga, lastColumn).Value = "Fine";
                    foglio.Cell(riga, lastColumn).Style.Border.RightBorder = XLBorderStyleValues.Medium;
                    foglio.Cell(riga, lastColumn).Style.Border.RightBorderColor = XLColor.Black;

                    foglio.Row(1).Style.Font.Bold = true;
                    foglio.Row(1).Style.Font.FontColor = XLColor.White;

                    // One row per Errore, starting at row 2 under the header.
                    foreach (XElement errore in doc.Descendants("Errore"))
                    {
                        riga++;
                        foglio.Cell(riga, 1).Value = dataEsecuzione;
                        // Attribute(...).Value throws when the gravita or contesto attribute is
                        // missing, which ends the export with null.
                        foglio.Cell(riga, 3).Value = errore.Attribute("gravita").Value;
                        foglio.Cell(riga, 4).Value = errore.Attribute("contesto").Value;
                        foglio.Cell(riga, lastColumn).Value = dataTermine;
                        foglio.Cell(riga, 1).Style.DateFormat.Format = "dd/MM/yyyy hh:mm:ss";
                        foglio.Cell(riga, lastColumn).Style.DateFormat.Format = "dd/MM/yyyy hh:mm:ss";

                        foreach (XElement colonna_errore in errore.Elements())
                        {
                            // Excluded names are not in colonne and are skipped; if an Errore
                            // repeats a name, the later value overwrites the cell.
                            int indiceColonna = colonne.IndexOf(colonna_errore.Name.ToString());
                            if (indiceColonna < 0)
                            {
                                continue;
                            }

                            int colonna = indiceColonna + 5;

                            // Only the AnnoMeseDenuncia column gets a year-month format; every
                            // value is written as text.
                            if (colonna_errore.Name.ToString() == "AnnoMeseDenuncia")
                            {
                                foglio.Cell(riga, colonna).Style.DateFormat.Format = "yyyy-MM";
                            }

                            foglio.Cell(riga, colonna).Value = colonna_errore.Value;
                        }

                        for (int i = 1; i <= lastColumn; i++)
                        {
                            foglio.Cell(riga, i).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;

                            // Odd rows (3, 5, …) get the band and grid, so the shading alternates
                            // starting with the second data row.
                            if(riga % 2 != 0)
                            {
                                foglio.Cell(riga, i).Style.Fill.BackgroundColor = XLColor.FromArgb(136, 190, 221);
                                foglio.Cell(riga, i).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                                foglio.Cell(riga, i).Style.Border.OutsideBorderColor = XLColor.LightGray;
                            }
                        }

                        foglio.Cell(riga, lastColumn).Style.Border.RightBorder = XLBorderStyleValues.Medium;
                        foglio.Cell(riga, lastColumn).Style.Border.RightBorderColor = XLColor.Black;
                    }

                    // Draws the bottom border on the last row written, which is the header when
                    // the log has no errors.
                    for (int i = 1; i <= lastColumn; i++)
                    {
                        foglio.Cell(riga, i).Style.Border.BottomBorder = XLBorderStyleValues.Medium;
                        foglio.Cell(riga, i).Style.Border.BottomBorderColor = XLColor.Black;
                    }

                    // The autofilter spans the used range, header included.
                    foglio.RangeUsed().SetAutoFilter();
                    foglio.Columns().AdjustToContents();
                    file_excel.SaveAs(file);
                }
            }
            catch(Exception ex) 
            {
                Root.Logger.ScriviLogErrore("Errore nell'export in Excel degli errori", ex);
                return null;
            }

            // Nome uses the current time at minute precision, independent of the file name on
            // disk.
            return new FileErrori()
            {
                File = File.ReadAllBytes(file),
                Nome = $"Errori_{DateTime.Now.ToString("ddMMyyyyHHmm")}.xlsx",
                Tipo = "application/octet-stream"
            };
        }

        /// <inheritdoc/>
        FileErrori IDataErroriControlli.EsportazionePDFErrori(string logVal, string input)
        {
            // Written next to the log and named by a millisecond timestamp, like the Excel export.
            string file = Path.GetDirectoryName(logVal) + Path.DirectorySeparatorChar + $"{DateTimeOffset.Now.ToUnixTimeMilliseconds()}.pdf";
            // Only the last path segment of input is shown, so "dir/sub/file.xml" becomes
            // "file.xml" with the platform separator.
            string stringaRipulita = input.Split(Path.DirectorySeparatorChar).Last();

            try
            {
                // The PDF is built from the raw log; it neither reads nor creates LogValEdit.xml.
                var xmlDocument = XDocument.Load(logVal);

                // GeneratePdf is the QuestPDF Fluent extension that renders the document and
                // writes it to the given path.
                var documento = new PDFHelper(stringaRipulita, xmlDocument);

                documento.GeneratePdf(file);
            }
            catch(Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'export in PDF degli errori", ex);
                return null;
            }

            return new FileErrori()
            {
                File = File.ReadAllBytes(file),
                Nome = $"Errori_{DateTime.Now.ToString("ddMMyyyyHHmm")}.pdf",
                Tipo = "application/octet-stream"
            };
        }

        /// <summary>
        /// Renames chiave and arg elements after their attributes, so each key and wrong datum
        /// becomes its own element name and thus an Excel column. The same doc is changed in place,
        /// saved to logValEdit, and then used by the caller for the export.
        /// </summary>
        private void CreaLogValEdit(ref XDocument doc, string logValEdit)
        {
            // Matches runs of characters other than letters, digits, underscore, hyphen and dot;
            // each run is replaced by one "-" to form a usable element name.
            Regex rgx = new Regex(@"[^0-9a-zA-Z_\-.]+");

            foreach (var chiave in doc.Descendants("chiave"))
            {
                // "Stringa CA" is renamed "CA", and any other value, for example "Codice fiscale",
                // becomes "Codice_fiscale". A missing valore attribute throws.
                chiave.Name = chiave.Attribute("valore").Value == "Stringa CA" ? "CA" : rgx.Replace(chiave.Attribute("valore").Value.Replace(" ", "_").Replace("'", "_"), "-");
                chiave.Attribute("valore").Remove();
            }

            foreach (var datoErrato in doc.Descendants("arg"))
            {
                // For example, "Qualità lavoratore" becomes "DatoErrato_Qualita_lavoratore"; blank
                // values become "(assente)", matching DeserializzaErroriSemantici.
                datoErrato.Name = "DatoErrato_" + rgx.Replace(RimuoviAccenti(datoErrato.Attribute("DatoErrato").Value).Replace(" ", "_").Replace("'", "_"), "-");
                datoErrato.Value = string.IsNullOrWhiteSpace(datoErrato.Value) ? "(assente)": datoErrato.Value;
                datoErrato.Attribute("DatoErrato").Remove();
            }

            foreach (var errore in doc.Descendants("Msg"))
            {
                // After one character is replaced with 'à', each run of whitespace, line breaks
                // included, collapses to a single space.
                errore.Value = Regex.Replace(errore.Value.Replace('Ã', 'à'), @"\s+", " ");
            }


            doc.Save(logValEdit);
        }
        /// <summary>
        /// Collapses whitespace, decomposes each accented letter into its base letter plus
        /// combining marks, and then strips the marks, so "è" becomes "e".
        /// </summary>
        private static string RimuoviAccenti(string input)
        {
            // Normalizza la stringa in forma decomposta (NFD)
            string normalized = Regex.Replace(input.Replace('Ã', 'à'), @"\s+", " ").Normalize(NormalizationForm.FormD);

            // Usa Regex per eliminare i diacritici
            Regex regex = new Regex(@"\p{M}");
            // \p{M} matches only combining marks, so base letters and all other characters are
            // kept, left in their decomposed form.
            return regex.Replace(normalized, "");
        }
    }
}
