/*
 * Builds a minimal controls folder in a fresh temporary directory and runs the transformation,
 * validation, error and envelope services over it. The folder holds an XSLT with an embedded C#
 * script, a schema whose type comes from an included file, extended checks that read a ceiling
 * through document(), and an envelope transform with its schema. ScriptDLL analyses that folder
 * and writes the XSLTs into Work; its script object is then passed to TCTL and the later steps, so
 * it must run before any Work path is used. TCTL formats and transforms a one-line declaration,
 * and LogVal runs the extended checks on the result.
 */
using System.Xml.Linq;
using ClosedXML.Excel;
using LANDERIO.Validatore;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Services.AmbienteService;
using LANDERIO.Validatore.Services.AmbienteService.IO;
using LANDERIO.Validatore.Services.ControlliService;
using LANDERIO.Validatore.Services.ControlliService.IO;
using LANDERIO.Validatore.Services.RicevutaService;
using LANDERIO.Validatore.Services.RicevutaService.IO;
using UglyToad.PdfPig;
using Xunit;

namespace LANDERIO.Tests;

/// <summary>
/// The XSLT steps, schema validations and error reports, on a small controls folder made here.
/// </summary>
[Collection("Root")]
public class TrasformazioneTests
{
    const string Ns = "urn:landerio-runtime";
    /// <summary>
    /// Shared stylesheet opening that declares the msxsl and user prefixes. Each stylesheet written
    /// below appends its templates and the closing tag.
    /// </summary>
    const string Xsl = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform' xmlns:msxsl='urn:schemas-microsoft-com:xslt' xmlns:user='urn:script'>";
    /// <summary>
    /// Format template where {0} is the year-month and {1} is the taxable amount. The worker's tax
    /// code is written padded with spaces and in lower case, so the TCTL script's normalisation can
    /// be seen, and the whole document sits on one line.
    /// </summary>
    const string Dichiarazione = "<DenunceMensili><Azienda><AnnoMeseDenuncia>{0}</AnnoMeseDenuncia><CFAzienda>01234567890</CFAzienda><PosContributiva><Matricola>1234567890</Matricola>"
        + "<DenunciaIndividuale><CFLavoratore> rssmra80a01h501u </CFLavoratore><Imponibile>{1}</Imponibile></DenunciaIndividuale></PosContributiva></Azienda></DenunceMensili>";
    readonly string dir = Directory.CreateTempSubdirectory("trasf").FullName;
    readonly Logger logger;
    readonly ControlliService controlli = new();
    readonly RicevutaService ricevuta = new();

    public TrasformazioneTests()
    {
        // The logger is created at Error level and kept in a field, so tests can check its issues
        // directly.
        logger = new Logger(Path.Combine(dir, "Log.db"), (int)LIVELLO_LOG.Error);
        Root.Configura(logger, dir, dir, "Log");
        new AmbienteService().PreparazioneAmbienteDiLavoro(new PreparazioneAmbienteDiLavoroInput(dir, "", new VersioneOS()));
        // Copies the document unchanged except for the tax code's text, which the embedded C#
        // method trims and upper-cases.
        Scrivi("XSLT/UNIEMENS_TCTL.xslt", Xsl + "<msxsl:script language='C#' implements-prefix='user'><![CDATA[ public string Normalizza(string s) { return s.Trim().ToUpper(); } ]]></msxsl:script>"
            + "<xsl:template match='@*|node()'><xsl:copy><xsl:apply-templates select='@*|node()'/></xsl:copy></xsl:template>"
            + "<xsl:template match='CFLavoratore/text()'><xsl:value-of select='user:Normalizza(.)'/></xsl:template></xsl:stylesheet>");
        // The schema takes the tax code's type from a second file (xs:include).
        Scrivi("XSD/Tipi.xsd", "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:simpleType name='CF'><xs:restriction base='xs:string'><xs:pattern value='[A-Z0-9]{16}'/></xs:restriction></xs:simpleType></xs:schema>");
        // AnnoMeseDenuncia must be a gYearMonth, Imponibile a decimal, and the tax code the
        // 16-character upper-case pattern from Tipi.xsd. The raw padded lower-case value would
        // fail that pattern, so only the normalised TCTL output passes.
        Scrivi("XSD/UNIEMensInd.xsd", "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:include schemaLocation='Tipi.xsd'/><xs:element name='DenunceMensili'><xs:complexType><xs:sequence><xs:element name='Azienda'><xs:complexType><xs:sequence>"
            + "<xs:element name='AnnoMeseDenuncia' type='xs:gYearMonth'/><xs:element name='CFAzienda'/><xs:element name='PosContributiva'><xs:complexType><xs:sequence><xs:element name='Matricola'/>"
            + "<xs:element name='DenunciaIndividuale'><xs:complexType><xs:sequence><xs:element name='CFLavoratore' type='CF'/>"
            + "<xs:element name='Imponibile' type='xs:decimal'/></xs:sequence></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>");
        // The extended checks read the ceiling from a side file of the controls (document()).
        Scrivi("XML/Massimali.xml", "<Massimali Imponibile='1000'/>");
        // Emits one Errore per declaration whose Imponibile exceeds the ceiling in
        // XML/Massimali.xml, found through the controls-folder parameter. The default 1500 is
        // above 1000, so one error comes out, keyed by company, period, matricola and worker, with
        // the amount as the wrong datum.
        Scrivi("XSLT/UNIEMENS.xslt", Xsl + "<xsl:param name='rwCartellaControlliFlussoDenunce'/><xsl:template match='/'><Elaborazione>"
            + "<xsl:for-each select=\"//DenunciaIndividuale[Imponibile &gt; document(concat($rwCartellaControlliFlussoDenunce, '/XML/Massimali.xml'))/Massimali/@Imponibile]\">"
            + "<Errore iderr='1' gravita='2' contesto='PosContributiva/DenunciaIndividuale'><chiave valore='Cod. Errore'>E100 Imponibile</chiave>"
            + "<chiave valore='CFAzienda'><xsl:value-of select='../../CFAzienda'/></chiave><chiave valore='AnnoMeseDenuncia'><xsl:value-of select='../../AnnoMeseDenuncia'/></chiave>"
            + "<chiave valore='Matricola'><xsl:value-of select='../Matricola'/></chiave><chiave valore='CFLavoratore'><xsl:value-of select='CFLavoratore'/></chiave>"
            + "<Msg>Imponibile oltre il massimale</Msg><arg DatoErrato='Imponibile'><xsl:value-of select='Imponibile'/></arg></Errore></xsl:for-each></Elaborazione></xsl:template></xsl:stylesheet>");
        // The envelope carries the version passed in as a parameter and the company's tax code
        // from the transformed declaration.
        Scrivi("XSLT/UniemensEnvelope.xslt", Xsl + "<xsl:param name='versioneSoftwareAttuale'/><xsl:template match='/'><Envelope><Versione><xsl:value-of select='$versioneSoftwareAttuale'/></Versione>"
            + "<CFAzienda><xsl:value-of select='//CFAzienda'/></CFAzienda><DenunceMensili/></Envelope></xsl:template></xsl:stylesheet>");
        // Versione needs at least one character, so a clean validation also shows that the
        // generator filled in the version parameter.
        Scrivi("XSD/UniemensEnvelope.xsd", "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='Envelope'><xs:complexType><xs:sequence><xs:element name='Versione'><xs:simpleType><xs:restriction base='xs:string'><xs:minLength value='1'/></xs:restriction></xs:simpleType></xs:element>"
            + "<xs:element name='CFAzienda'/><xs:element name='DenunceMensili'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
        Scrivi("Index.xml", "<Dati><Versione><VersCtrl>1</VersCtrl></Versione></Dati>");
    }

    /// <summary>
    /// Paths are relative to the Controlli subfolder, and missing directories such as XSLT or XSD
    /// are created first.
    /// </summary>
    string Scrivi(string nome, string testo)
    {
        string file = Path.Combine(dir, "Controlli", nome);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, testo);
        return file;
    }

    /// <summary>Analysis of the controls' XSLTs, as the worker's AnalisiEOttimizzazioneFiles.</summary>
    object ScriptDLL() => new AmbienteService().AnalisiEOttimizzazioneFiles(new AnalisiEOttimizzazioneFilesInput(dir, Path.Combine(dir, "Controlli"), "UNIEMENS.xslt", Ns, Path.Combine(dir, "Work"), Path.Combine(dir, "Controlli", "XSLT"))).ScriptDLL;

    /// <summary>
    /// Each call rewrites Controlli/Denuncia.xml and TCTLResult.xml, so the last call decides what
    /// later steps read. The defaults give a valid month and an amount above the ceiling.
    /// </summary>
    string TCTL(object scriptDLL, string anno = "2024-01", string imponibile = "1500")
    {
        string input = Scrivi("Denuncia.xml", string.Format(Dichiarazione, anno, imponibile));
        return controlli.TrasformazioneTCTL(new TrasformazioneTCTLInput(input, Path.Combine(dir, "Work", "UNIEMENS_TCTL.xslt"), Path.Combine(dir, "TCTLResult.xml"), scriptDLL, Ns)).OutputTCTLFile;
    }

    /// <summary>
    /// Transforms a fresh default declaration first, then runs the extended checks with the Work
    /// copy of UNIEMENS.xslt, Index.xml and the controls folder.
    /// </summary>
    string LogVal(object scriptDLL) => controlli.VerificaControlliEstesi(new VerificaControlliEstesiInput(TCTL(scriptDLL), Path.Combine(dir, "LogVal.xml"), Path.Combine(dir, "Employee.dll"), Ns, scriptDLL,
        Path.Combine(dir, "Work", "UNIEMENS.xslt"), Path.Combine(dir, "Controlli", "Index.xml"), Path.Combine(dir, "Controlli"))).LogValFile;

    [Fact]
    public void TrasformazioneTCTL_ChiamaLaFunzioneDelloScriptCompilato()
    {
        string tctl = TCTL(ScriptDLL());

        // The tax code comes out trimmed and upper-cased, which shows the compiled script method
        // was called.
        Assert.Equal("RSSMRA80A01H501U", XDocument.Load(tctl).Descendants("CFLavoratore").Single().Value);
        // The Work copy no longer holds the script block, so the transform relies on the script
        // object passed in.
        Assert.DoesNotContain("msxsl:script", File.ReadAllText(Path.Combine(dir, "Work", "UNIEMENS_TCTL.xslt")));
        Assert.False(logger.Issues.ThereAreBlockingIssues);
    }

    [Fact]
    public void AnalisiEOttimizzazioneFiles_ScriptNonCompilabile_NessunoScriptDLLEIssueBloccante()
    {
        // The added stylesheet's script does not compile, which is enough for the analysis to
        // return no script object and to log a blocking issue.
        Scrivi("XSLT/Rotto.xslt", Xsl + "<msxsl:script implements-prefix='user'>public string Rotto( { }</msxsl:script></xsl:stylesheet>");

        Assert.Null(ScriptDLL());
        Assert.True(logger.Issues.ThereAreBlockingIssues);
    }

    [Fact]
    public void ValidazioneSchemaIN_UnEsitoPerErrore_ListaVuotaSeValido()
    {
        object scriptDLL = ScriptDLL();
        string xsd = Path.Combine(dir, "Controlli", "XSD", "UNIEMensInd.xsd");

        // A valid declaration gives an empty list, not null.
        Assert.Empty(controlli.ValidazioneSchemaIN(new ValidazioneSchemaINInput(TCTL(scriptDLL), xsd)).EsitoValidazione);
        var esiti = controlli.ValidazioneSchemaIN(new ValidazioneSchemaINInput(TCTL(scriptDLL, "2024-13", "mille"), xsd)).EsitoValidazione;

        Assert.Equal(2, esiti.Count);
        Assert.All(esiti, e => Assert.Equal("1", e.riga));
        // The second result still carries the company's and the worker's tax codes, the latter in
        // its normalised form.
        Assert.Equal(("01234567890", "RSSMRA80A01H501U"), (esiti[1].CFAzienda, esiti[1].CFLavoratore));
    }

    [Fact]
    public void VerificaControlliEstesi_LogValLettoDaLetturaErroriSemantici()
    {
        string logVal = LogVal(ScriptDLL());

        var elaborazione = XDocument.Load(logVal).Root;
        // The stylesheet's single Errore arrives between an Inizio and a Fine element.
        Assert.Equal(new[] { "Inizio", "Errore", "Fine" }, elaborazione.Elements().Select(e => e.Name.LocalName));
        var lettura = controlli.LetturaErroriSemantici(new LetturaErroriSemanticiInput(logVal));
        Assert.True(lettura.OperazioneEseguita);
        // One group holding one error, whose code is the key text and whose wrong datum is the
        // amount 1500.
        var errore = Assert.Single(Assert.Single(lettura.ListaErrori).ListaErrori);
        Assert.Equal(("E100 Imponibile", "1500"), (errore.CodiceErrore, errore.DatiErrati.Single().Valore));
    }

    /// <summary>Two errors whose keys differ (only one names the contribution type) resolve to the same declaration: it is forced once, with both codes.</summary>
    [Fact]
    public void ForzaturaErroriSemantici_DueErroriSullaStessaDenuncia_UnaForzaturaConEntrambiICodici()
    {
        // Builds an error with the keys both errors share, plus an optional extra key.
        string Errore(string codice, string altraChiave) => $"<Errore iderr='1' gravita='2' contesto='PosContributiva/DenunciaIndividuale'><chiave valore='Cod. Errore'>{codice} Descrizione</chiave>"
            + "<chiave valore='AnnoMeseDenuncia'>2024-01</chiave><chiave valore='Matricola'>1234567890</chiave><chiave valore='CFLavoratore'>RSSMRA80A01H501U</chiave><chiave valore='Qualifica'>1</chiave>" + altraChiave + "<Msg>m</Msg></Errore>";
        // The LogVal is written by hand rather than by the checks, and only E200 names
        // TipoContribuzione.
        string logVal = Scrivi("LogVal.xml", "<Elaborazione>" + Errore("E100", "") + Errore("E200", "<chiave valore='TipoContribuzione'>00</chiave>") + "</Elaborazione>");
        string cc = Scrivi("CC.xml", "<DenunceMensili><Azienda><AnnoMeseDenuncia>2024-01</AnnoMeseDenuncia><PosContributiva><Matricola>1234567890</Matricola><DenunciaIndividuale>"
            + "<CFLavoratore>RSSMRA80A01H501U</CFLavoratore><Qualifica1>1</Qualifica1><TipoContribuzione>00</TipoContribuzione></DenunciaIndividuale></PosContributiva></Azienda></DenunceMensili>");

        // Its result is discarded: the forcing step gets only the ZIP folder and the declaration,
        // so it relies on this reading having run first.
        controlli.LetturaErroriSemantici(new LetturaErroriSemanticiInput(logVal));
        var denuncia = XDocument.Load(controlli.ForzaturaErroriSemantici(new ForzaturaErroriSemanticiInput(Path.Combine(dir, "ZIP"), cc)).FileForzato).Descendants("DenunciaIndividuale").Single();

        // The declaration is marked forced once, and one Forzatura is listed for each code, in
        // LogVal order.
        Assert.Equal("1", (string)denuncia.Attribute("Forzato"));
        Assert.Equal(new[] { "E100", "E200" }, denuncia.Element("Forzature").Elements("Forzatura").Select(f => f.Value));
    }

    [Fact]
    public void EsportazioniPDFedExcel_DegliErroriDelLogVal()
    {
        string logVal = LogVal(ScriptDLL());
        // Both exports take the same input. The declaration's file name appears in the PDF title.
        var input = new EsportazioneErroriInput(logVal, Path.Combine(dir, "Controlli", "Denuncia.xml"));

        using (var pdf = PdfDocument.Open(controlli.EsportazionePDFErrori(input).File))
        {
            // The text of all pages is joined, so a match does not depend on where the pages
            // break.
            string testo = string.Concat(pdf.GetPages().Select(p => p.Text));
            Assert.Contains("Errori flusso Denuncia.xml", testo);
            Assert.Contains("E100 Imponibile", testo);
        }
        // The Excel export comes back as bytes and is opened from memory.
        using var excel = new XLWorkbook(new MemoryStream(controlli.EsportazioneExcelErrori(input).File));
        var foglio = excel.Worksheet("Erroricontrolli");
        Assert.Equal("Gravità", foglio.Cell(1, 3).GetString());
        // Row 2 is the first error. Its Gravità column holds the gravita attribute "2", and its
        // cells include the message.
        Assert.Equal("2", foglio.Cell(2, 3).GetString());
        Assert.Contains("Imponibile oltre il massimale", foglio.Row(2).CellsUsed().Select(c => c.GetString()));
    }

    [Fact]
    public void GenerazioneEnvelope_EValidazioneEnvelope()
    {
        object scriptDLL = ScriptDLL();
        // The envelope is generated from a freshly transformed declaration, with the Work copy of
        // the envelope XSLT and Index.xml.
        string envelope = ricevuta.GenerazioneEnvelope(new GenerazioneEnvelopeInput(TCTL(scriptDLL), Ns, scriptDLL, Path.Combine(dir, "Work", "UniemensEnvelope.xslt"),
            Path.Combine(dir, "Controlli", "Index.xml"), Path.Combine(dir, "Ricevuta.xml"))).Envelope.Percorso;

        Assert.Equal("01234567890", XDocument.Load(envelope).Root.Element("CFAzienda").Value);
        // An empty result list means the envelope validates against its schema.
        Assert.Empty(ricevuta.ValidazioneEnvelope(new ValidazioneEnvelopeInput(envelope, Path.Combine(dir, "Controlli", "XSD", "UniemensEnvelope.xsd"))).EsitoValidazione);
    }
}
