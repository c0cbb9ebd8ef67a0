/*
 * Validates XML against XSD schemas, runs XSLT transformations, rebuilds the validation log and
 * reads the controls' version. AnalisiEOttimizzazioneFiles prepares the stylesheets first: it
 * strips their C# script blocks into copies in workFolder and compiles the scripts into one
 * ScriptDLL instance. That instance is then passed as scriptDLL to the transformation methods,
 * which all go through Trasforma. Trasforma registers it under runtimeDLLNamespace, so prefixed
 * script calls resolve only when that URI equals the xsltRuntimeDLL used during preparation. Most
 * methods log failures through Root.Logger and return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Xsl;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Data.SQlite;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace LANDERIO.Validatore.Data.SQLite
{
    /// <summary>
    /// Trasformazioni XSLT, validazioni XSD e controlli estesi sui file dei controlli. Ogni
    /// trasformazione riceve lo ScriptDLL come oggetto di estensione sul namespace runtime.
    /// </summary>
    internal class DataTrasformazione : IDataTrasformazione
    {
        SqliteDatabase sqliteDatabase;

        public DataTrasformazione(SqliteDatabase sqliteDatabase)
        {
            this.sqliteDatabase = sqliteDatabase;
        }

        List<ValidazioneModel> IDataTrasformazione.ValidazioneSchemaInOut(string file, string fileXSD, bool isOut)
        {
            try
            {
                var esiti = new List<ValidazioneModel>();
                // Ultimo valore letto di ogni elemento, per collocare l'errore nella denuncia.
                var valori = new Dictionary<string, string>();
                string elemento = null;
                // The schema is checked while the file is read, so errors come out of the read
                // loop below rather than from a separate pass.
                var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
                // The resolver lets include and import references inside the XSD be loaded.
                settings.Schemas.XmlResolver = new XmlUrlResolver();
                // A null target namespace makes the set take the namespace declared by the schema
                // itself.
                settings.Schemas.Add(null, fileXSD);
                // Because a handler is attached, schema errors are collected instead of thrown,
                // and reading goes on after each one. Ids run 1, 2, 3… in the order the errors are
                // raised. Context fields hold the last text seen for that element name, so they
                // can still carry values from an earlier record. They are null when no such
                // element has been read yet.
                settings.ValidationEventHandler += (s, e) => esiti.Add(new ValidazioneModel
                {
                    Id = esiti.Count + 1,
                    riga = e.Exception.LineNumber.ToString(),
                    pos = e.Exception.LinePosition.ToString(),
                    Msg = e.Message,
                    DateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    AnnoMeseDenuncia = valori.GetValueOrDefault("AnnoMeseDenuncia"),
                    CFAzienda = valori.GetValueOrDefault("CFAzienda"),
                    Matricola = valori.GetValueOrDefault("Matricola"),
                    CFLavoratore = valori.GetValueOrDefault("CFLavoratore"),
                    CFCollaboratore = valori.GetValueOrDefault("CFCollaboratore"),
                });
                // Malformed XML still throws, and the catch turns that into null. A null result
                // therefore means the file could not be read, while an empty list means it passed
                // the schema.
                using var reader = XmlReader.Create(file, settings);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                        elemento = reader.LocalName;
                    else if (reader.NodeType == XmlNodeType.Text)
                        valori[elemento] = reader.Value;
                }
                return esiti;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore($"Errore nella validazione del file {Path.GetFileName(file)}", ex);
                return null;
            }
        }

        List<ValidazioneModel> IDataTrasformazione.ValidazioneEnvelope(string file, string fileXSD)
        {
            // Delegates to the schema validation with only the file and the XSD.
            return ((IDataTrasformazione)this).ValidazioneSchemaInOut(file, fileXSD);
        }

        string IDataTrasformazione.TrasformazioneXSLT(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace)
        {
            // The cast to object binds the call to Trasforma statically instead of through dynamic
            // dispatch.
            return Trasforma(xmlFileInput, stylesheet, (object)scriptDLL, xmlFileOutput, runtimeDLLNamespace);
        }

        string IDataTrasformazione.VisualizzaLogDistinta(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string RuntimeDLLNamespace)
        {
            string risultato = Trasforma(xmlFileInput, stylesheet, (object)scriptDLL, xmlFileOutput, RuntimeDLLNamespace);
            // Trasforma returns the output path, so the file it just wrote is read back and
            // returned as text.
            return risultato == null ? null : File.ReadAllText(risultato);
        }

        string IDataTrasformazione.AggiuntaContatori(string xmlFileInput, string stylesheet, dynamic scriptDLL, string xmlFileOutput, string runtimeDLLNamespace, string indexPath)
        {
            return Trasforma(xmlFileInput, stylesheet, (object)scriptDLL, xmlFileOutput, runtimeDLLNamespace, ("indexPath", indexPath));
        }

        string IDataTrasformazione.GenerazioneEnvelope(string versioneSoftwareAttuale, string replaceFile, string ricevuta, string xsltRuntimeDLL, dynamic scriptDLL, string styleSheet, string indexPath, DateTime? timeStampRichiestaCCDMAG)
        {
            // A null timestamp is dropped by the filter in Trasforma, so the stylesheet's default
            // for that parameter applies.
            return Trasforma(replaceFile, styleSheet, (object)scriptDLL, ricevuta, xsltRuntimeDLL, ("versioneSoftwareAttuale", versioneSoftwareAttuale), ("indexPath", indexPath),
                ("timeStampRichiestaCCDMAG", timeStampRichiestaCCDMAG?.ToString("yyyy-MM-ddTHH:mm:ss")));
        }

        string IDataTrasformazione.VerificaControlliEstesi(string ccFile, string logVal, string employeeDLL, string xsltRuntimeDLL, dynamic scriptDLL, string styleSheet, string indexPath, string rwCartellaControlliFlussoDenunce)
        {
            // Taken before the transformation runs, so Inizio records when the controls started.
            string inizio = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            if (Trasforma(ccFile, styleSheet, (object)scriptDLL, logVal, xsltRuntimeDLL, ("indexPath", indexPath), ("rwCartellaControlliFlussoDenunce", rwCartellaControlliFlussoDenunce)) == null)
                return null;
            try
            {
                // Il LogVal è l'Elaborazione: Inizio, gli Errore prodotti dai controlli, Fine.
                var errori = XDocument.Load(logVal).Descendants("Errore").ToList();
                new XDocument(new XElement("Elaborazione", new XElement("Inizio", inizio), errori, new XElement("Fine", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")))).Save(logVal);
                return logVal;
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nella scrittura del LogVal", ex);
                return null;
            }
        }

        VersioneModel IDataTrasformazione.LeggiVersioneControlli(string path)
        {
            try
            {
                // First throws when no Versione element exists, and the catch turns that into
                // null. A missing child element yields a null string.
                XElement versione = XDocument.Load(path).Descendants("Versione").First();
                return new VersioneModel
                {
                    VersCtrl = (string)versione.Element("VersCtrl"),
                    VersProt = (string)versione.Element("VersProt"),
                    VersSFTW = (string)versione.Element("VersSFTW"),
                };
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nella lettura della versione dei controlli", ex);
                return null;
            }
        }

        /// <summary>
        /// Toglie gli script (msxsl:script, C#) dagli XSLT di folderDiOrigine e li scrive in
        /// workFolder col prefisso dello script legato a xsltRuntimeDLL; compila gli script in
        /// un'unica classe ScriptDLL di quel namespace e ne restituisce l'istanza.
        /// </summary>
        dynamic IDataTrasformazione.AnalisiEOttimizzazioneFiles(string currentPath, string cartellaControlliAttuale, string workFolder, string folderDiOrigine, string employee, string xsltRuntimeDLL)
        {
            try
            {
                XNamespace msxsl = "urn:schemas-microsoft-com:xslt";
                var usings = new HashSet<string> { "System", "System.Collections", "System.Collections.Generic", "System.Linq", "System.Text", "System.Text.RegularExpressions", "System.Xml", "System.Xml.XPath", "System.Xml.Xsl" };
                var script = new HashSet<string>();
                Directory.CreateDirectory(workFolder);
                // The pattern matches both .xsl and .xslt, only in the top folder.
                foreach (string file in Directory.GetFiles(folderDiOrigine, "*.xsl*"))
                {
                    XDocument xslt = XDocument.Load(file, LoadOptions.PreserveWhitespace);
                    // ToList snapshots the blocks so they can be removed while iterating.
                    foreach (XElement blocco in xslt.Descendants(msxsl + "script").ToList())
                    {
                        // Repoints the declaration of the script's implements-prefix to the
                        // runtime URI. Calls such as prefix:function() then reach the extension
                        // object that Trasforma registers under that URI. A block without
                        // implements-prefix matches nothing.
                        xslt.Descendants().Attributes().Where(a => a.IsNamespaceDeclaration && a.Name.LocalName == (string)blocco.Attribute("implements-prefix")).ToList().ForEach(a => a.Value = xsltRuntimeDLL);
                        // Namespaces from msxsl:using are added to the default usings; duplicates
                        // collapse in the set.
                        usings.UnionWith(blocco.Elements(msxsl + "using").Select(u => (string)u.Attribute("namespace")));
                        // Text and CDATA content is concatenated. Identical script bodies from
                        // different files are kept once, so a shared helper is not defined twice
                        // in ScriptDLL.
                        script.Add(string.Concat(blocco.Nodes().OfType<XText>().Select(t => t.Value)));
                        blocco.Remove();
                    }
                    // Together with PreserveWhitespace on load, DisableFormatting keeps the
                    // stylesheet's whitespace as it was.
                    xslt.Save(Path.Combine(workFolder, Path.GetFileName(file)), SaveOptions.DisableFormatting);
                }

                // Il namespace runtime è un URI (es. urn:landerio-runtime): come namespace C# tiene lettere, cifre e punti.
                string nomeNamespace = Regex.Replace(xsltRuntimeDLL, @"[^\w.]", "_");
                // All script bodies become members of one class. For example, urn:landerio-runtime
                // becomes namespace urn_landerio_runtime, and GetType below must use that same
                // name.
                string codice = string.Concat(usings.Select(u => $"using {u};\n")) + $"namespace {nomeNamespace} {{ public class ScriptDLL {{\n{string.Join("\n", script)}\n}} }}";
                // References every assembly the running process trusts, so scripts can use any
                // platform type it loads.
                var riferimenti = ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(Path.PathSeparator).Select(p => MetadataReference.CreateFromFile(p));
                // A new GUID gives each compilation a distinct assembly name, so repeated
                // preparations do not collide.
                var compilazione = CSharpCompilation.Create($"ScriptDLL_{Guid.NewGuid():N}", new[] { CSharpSyntaxTree.ParseText(codice) }, riferimenti, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
                using var dll = new MemoryStream();
                var esito = compilazione.Emit(dll);
                if (!esito.Success)
                {
                    // Only error-severity diagnostics are logged; warnings do not block the build.
                    Root.Logger.ScriviLogErrore("Errore nella compilazione degli script XSLT: " + string.Join(Environment.NewLine, esito.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error)));
                    return null;
                }
                // If the type were not found, GetType would return null, CreateInstance would
                // throw, and the catch would return null.
                return Activator.CreateInstance(Assembly.Load(dll.ToArray()).GetType($"{nomeNamespace}.ScriptDLL"));
            }
            catch (Exception ex)
            {
                Root.Logger.ScriviLogErrore("Errore nell'analisi dei file XSLT", ex);
                return null;
            }
        }

        /// <summary>
        /// Applica lo stylesheet (document() abilitato) con lo ScriptDLL sul namespace runtime e i
        /// parametri non nulli; restituisce il file di output, null in caso di errore.
        /// </summary>
        private static string Trasforma(string xmlFileInput, string stylesheet, object scriptDLL, string xmlFileOutput, string runtimeDLLNamespace, params (string Nome, string Valore)[] parametri)
        {
            try
            {
                var xslt = new XslCompiledTransform();
                // document() is enabled and embedded scripts are disabled. Script functions
                // therefore reach the stylesheet only through the extension object added below.
                xslt.Load(stylesheet, new XsltSettings(true, false), new XmlUrlResolver());
                var argomenti = new XsltArgumentList();
                argomenti.AddExtensionObject(runtimeDLLNamespace, scriptDLL);
                // Null values are skipped, so optional callers can pass null without overriding
                // stylesheet defaults.
                foreach (var parametro in parametri.Where(p => p.Valore != null))
                    argomenti.AddParam(parametro.Nome, "", parametro.Valore);
                using (var input = XmlReader.Create(xmlFileInput))
                using (var output = XmlWriter.Create(xmlFileOutput, xslt.OutputSettings))
                    xslt.Transform(input, argomenti, output, new XmlUrlResolver());
                return xmlFileOutput;
            }
            catch (Exception ex)
            {
                // Both file names are logged, and null tells callers such as
                // VerificaControlliEstesi to stop.
                Root.Logger.ScriviLogErrore($"Errore nella trasformazione {Path.GetFileName(stylesheet)} del file {Path.GetFileName(xmlFileInput)}", ex);
                return null;
            }
        }
    }
}
