/*
 * Builds, with QuestPDF, a PDF report of the validation errors in an XML log for one input file.
 * The caller supplies the file name for the title and the log document. Compose sets up a single
 * page template with a 30-point margin and fills it through ComposeContent. For each Errore
 * element the content adds four bordered boxes: identifying keys, code with severity and context,
 * the message text, and the wrong-data arguments, followed by spacing. Two private helpers turn
 * the chiave and arg children into "label: value" strings, which the layout splits back at the
 * colon.
 */
using QuestPDF.Drawing;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace LANDERIO.Validatore.Data.SQlite.Helpers
{
    /// <summary>
    /// Implements QuestPDF's IDocument, so the library calls GetMetadata and Compose when the
    /// document is generated.
    /// </summary>
    public class PDFHelper : IDocument
    {
        public string InputFileName { get; }
        /// <summary>
        /// Log whose Errore descendants, at any depth, become the report entries.
        /// </summary>
        public XDocument LogVal { get; }

        public PDFHelper(string inputFileName, XDocument logVal)
        {
            InputFileName = inputFileName;
            LogVal = logVal;
        }

        DocumentMetadata IDocument.GetMetadata() => DocumentMetadata.Default;

        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {
                page.Margin(30);
                page.Content().Element(ComposeContent);
            });
        }

        void ComposeContent(IContainer container)
        {
            // Raises QuestPDF's static layout exception threshold. Because the setting is global,
            // the value stays in force for every document generated later in the process.
            Settings.DocumentLayoutExceptionThreshold = 10000;
            container.Row(row =>
            {
                row.RelativeItem(1).Column(column =>
                {
                    column.Item().Text($"Errori flusso {InputFileName}").FontSize(14).SemiBold().FontColor("#2196f3");
                    column.Item().Text(text =>
                    {
                        text.Span($"Del {DateTime.Now:dd/MM/yyy} ore {DateTime.Now:HH:mm}").FontSize(10).FontColor("#9e9e9e");
                    });
                    column.Item().PaddingBottom(25);
                    // Descendants finds Errore elements at any depth; a log with none yields only
                    // the title and date.
                    foreach (XElement? des in LogVal.Descendants("Errore"))
                    {
                        column.Item().Border(1)
                            .PaddingLeft(4)
                            .PaddingRight(4)
                            .Text(text =>
                            {
                                // Three groups, in order: base identifiers, company name, and
                                // additional keys.
                                List<List<string>> componenti = GetComponentiTestoChiavi(des);
                                List<string> testoBase = new() { "CFAzienda", "RagSocAzienda", "CognomeNome" };
                                for (int j = 0; j < componenti.Count; j++)
                                {
                                    // A blank line goes before every group after the first, even
                                    // an empty one, so a missing company name still leaves a blank
                                    // line.
                                    if (j > 0)
                                    {
                                        text.EmptyLine();
                                    }
                                    for (int i = 0; i < componenti[j].Count; i++)
                                    {
                                        // Part 0 is the label and part 1 the value; the value
                                        // keeps the space that followed the colon.
                                        List<string> testoDecodificato = componenti[j][i].Split(':').ToList();
                                        // A CognomeNome key, which arrives through the additional
                                        // group, shows only its value, without a label.
                                        if (testoDecodificato[0] != "CognomeNome")
                                        {
                                            text.Span($"{testoDecodificato[0]}: ").FontSize(11).SemiBold().FontColor("#263238");
                                        }
                                        // Values of the three labels listed in testoBase print in
                                        // the default colour; all other values print in blue.
                                        if (testoBase.Contains(testoDecodificato[0]))
                                        {
                                            text.Span(testoDecodificato[1]).FontSize(11);
                                        }
                                        else
                                        {
                                            text.Span(testoDecodificato[1]).FontSize(11).FontColor("#1976d2");
                                        }
                                        if (i < componenti[j].Count - 1)
                                        {
                                            text.Span(", ").FontSize(11);
                                        }
                                    }
                                }
                            });
                        column.Item().Border(1)
                            .PaddingLeft(4)
                            .PaddingRight(4)
                            .Text(text =>
                            {
                                text.Span($"Codice: ").FontSize(11).SemiBold().FontColor("#263238");
                                // Requires a chiave whose valore is "Cod. Errore", plus gravita
                                // and contesto attributes on the Errore; if any of them is
                                // missing, this throws.
                                text.Span(des.Descendants("chiave").Where(x => x.Attribute("valore").Value == "Cod. Errore").First().Value).FontSize(11).FontColor("#1976d2");
                                text.Span(", ");
                                text.Span("Gravità: ").FontSize(11).SemiBold().FontColor("#263238");
                                text.Span(des.Attribute("gravita").Value).FontSize(11).FontColor("#1976d2");
                                text.Span(", ");
                                text.Span("Contesto: ").FontSize(11).SemiBold().FontColor("#263238");
                                text.Span(des.Attribute("contesto").Value).FontSize(11);
                            });
                        column.Item().Border(1)
                            .PaddingLeft(4)
                            .PaddingRight(4)
                            .Text(Regex.Replace(des.Descendants("Msg").First().Value.Replace('Ã', 'à'), @"\s+", " ")).FontSize(11).FontColor("#1976d2");
                        column.Item().Border(1)
                            .PaddingLeft(4)
                            .PaddingRight(4)
                            .Text(text =>
                            {
                                List<string> componenti = GetComponentiTestoDatiErrati(des);
                                for (int i = 0; i < componenti.Count; i++)
                                {
                                    // Each entry is "DatoErrato: value"; the label is printed with
                                    // its colon and the value follows directly.
                                    List<string> testoDecodificato = componenti[i].Split(':').ToList();
                                    text.Span($"{testoDecodificato[0]}:").FontSize(11).SemiBold().FontColor("#263238");
                                    text.Span($"{testoDecodificato[1]}").FontSize(11).FontColor("#1976d2");
                                    if (i < componenti.Count - 1)
                                    {
                                        text.Span($", ").FontSize(11);
                                    }
                                }
                            });
                        column.Item().PaddingBottom(20);
                    }
                });
            });
        }

        /// <summary>
        /// Sorts every chiave except "Cod. Errore", BRCIG and BRMP into the three groups,
        /// shortening some labels and writing "(assente)" for blank values. Example: CFAzienda "X",
        /// CSC "" and TipoLavoratore "1" give base [CFAzienda: X, CSC: (assente)], an empty company
        /// group, and additional [T.Lav.: 1].
        /// </summary>
        private List<List<string>> GetComponentiTestoChiavi(XElement element)
        {
            List<string> testoBase = new();
            List<string> testoRagioneSociale = new();
            List<string> testoAdditivo = new();
            foreach (XElement? des in element.Descendants("chiave"))
            {
                if (des.Attribute("valore").Value != "Cod. Errore")
                {
                    switch (des.Attribute("valore").Value)
                    {
                        case "BRCIG":
                        case "BRMP":
                            continue;
                        case "CFAzienda":
                        case "Matricola":
                        case "CSC":
                            testoBase.Add($"{des.Attribute("valore").Value}: {(string.IsNullOrWhiteSpace(des.Value) ? "(assente)" : des.Value)}");
                            continue;
                        case "AnnoMeseDenuncia":
                            testoBase.Add($"AnnoMese: {(string.IsNullOrWhiteSpace(des.Value) ? "(assente)" : des.Value)}");
                            continue;
                        case "Stringa CA":
                            testoBase.Add($"CA: {(string.IsNullOrWhiteSpace(des.Value) ? "(assente)" : des.Value)}");
                            continue;
                        case "RagSocAzienda":
                            testoRagioneSociale.Add($"{des.Attribute("valore").Value}: {(string.IsNullOrWhiteSpace(des.Value) ? "(assente)" : des.Value)}");
                            continue;
                        case "TipoContribuzione":
                            testoAdditivo.Add($"T.Contrib.: {(string.IsNullOrWhiteSpace(des.Value) ? "(assente)" : des.Value)}");
                            continue;
                        case "TipoLavoratore":
                            testoAdditivo.Add($"T.Lav.: {(string.IsNullOrWhiteSpace(des.Value) ? "(assente)" : des.Value)}");
                            continue;
                        default:
                            testoAdditivo.Add($"{des.Attribute("valore").Value}: {(string.IsNullOrWhiteSpace(des.Value) ? "(assente)" : des.Value)}");
                            continue;
                    }
                }
            }
            // The base and additional groups drop exact duplicates while keeping first-seen order;
            // company-name entries are kept as they come.
            return new List<List<string>>
            {
                testoBase.Distinct().ToList(), testoRagioneSociale, testoAdditivo.Distinct().ToList()
            };
        }

        private List<string> GetComponentiTestoDatiErrati(XElement element)
        {
            List<string> testoArg = new();
            foreach (XElement? des in element.Descendants("arg"))
            {
                // The DatoErrato attribute is normalised like the message text, and a blank
                // element value shows as "(assente)"; an arg without DatoErrato throws.
                testoArg.Add($"{Regex.Replace(des.Attribute("DatoErrato").Value.Replace('Ã', 'à'), @"\s+", " ")}: {(string.IsNullOrWhiteSpace(des.Value) ? "(assente)" : des.Value)}");
            }
            return testoArg;
        }
    }
}
