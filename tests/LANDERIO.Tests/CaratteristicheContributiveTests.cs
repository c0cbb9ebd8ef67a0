/*
 * Runs each contribution-characteristics flow end to end on its own temporary folder. Each test
 * writes a small declaration, extracts its identifiers, reads their characteristics from the
 * service at the workspace's configured URL, enriches the declaration and exports a CSV. It then
 * asserts on the values and checks that the shared logger raised no blocking issue. The enrichment
 * steps get no reading result as an argument, so every test reads before it enriches. The
 * constructor points the static Root at the test's folder, which is why the class sits in the
 * "Root" collection with the other tests that configure it.
 */
using LANDERIO.Validatore;
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Services.AmbienteService;
using LANDERIO.Validatore.Services.AmbienteService.IO;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService;
using LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO;
using System.Text;
using System.Xml.Linq;
using Xunit;
using WS_CC = ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Tests;

/// <summary>
/// Each flow as the worker's PrelevamentoCC and EsportazioneCsvCC run it, against the stand-in
/// server, on a prepared environment of its own.
/// </summary>
[Collection("Root")]
public class CaratteristicheContributiveTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a fresh temporary folder with
    /// its own log, workspace and files.
    /// </summary>
    readonly string cartella = Directory.CreateTempSubdirectory().FullName;
    readonly CaratteristicheContributiveService servizio = new();
    readonly string url;
    /// <summary>
    /// Namespace handed to the XSLT steps together with the script object from ScriptDLL.
    /// </summary>
    const string Ns = "urn:landerio-runtime";

    /// <summary>The stand-in's UniEmens controls, whose XSLTs the PosPA, PosAgri and PosSportSpet steps run.</summary>
    static readonly string Controlli = Path.Combine(Radice(AppContext.BaseDirectory), "stubs", "LanderioServer", "controlli", "Controlli");

    /// <summary>
    /// Walks up from the build output until it finds the folder that holds LANDERIO.sln. If no
    /// ancestor holds it, GetDirectoryName eventually returns null and Path.Combine throws
    /// ArgumentNullException.
    /// </summary>
    static string Radice(string cartella) => File.Exists(Path.Combine(cartella, "LANDERIO.sln")) ? cartella : Radice(Path.GetDirectoryName(cartella));

    /// <summary>
    /// Logger, Root and workspace are set up before any flow runs. The URL can only be read once
    /// the workspace configuration has been prepared.
    /// </summary>
    public CaratteristicheContributiveTests()
    {
        Root.Configura(new Logger(Path.Combine(cartella, "Log.db"), 1), cartella, cartella, "Log");
        new AmbienteService().PreparazioneAmbienteDiLavoro(new PreparazioneAmbienteDiLavoroInput(cartella, "", new VersioneOS()));
        // Comes after the preparation, because the controls URL is read from the workspace
        // configuration that the preparation writes in the folder.
        url = Root.ApplicazioneData.LetturaConfigurazioniWorkspace().ENV_UrlControlli;
    }

    /// <summary>
    /// Every test writes its declaration as TCTL.xml. Since the folder is per test, the overwrite
    /// never crosses tests.
    /// </summary>
    string Scrivi(string nome, string xml)
    {
        string percorso = Path.Combine(cartella, nome);
        File.WriteAllText(percorso, xml);
        return percorso;
    }

    /// <summary>
    /// Folder passed as the first input of the Emens, PosContributive and PosPA enrichment steps.
    /// </summary>
    string Zip => Path.Combine(cartella, "ZIP");

    /// <summary>
    /// These paths exist only after ScriptDLL has run the analysis that writes the controls' XSLTs
    /// into Work.
    /// </summary>
    string Work(string xslt) => Path.Combine(cartella, "Work", xslt);

    /// <summary>The controls' XSLTs written into Work and their script object, as the worker's AnalisiEOttimizzazioneFiles makes them.</summary>
    object ScriptDLL() => new AmbienteService().AnalisiEOttimizzazioneFiles(new(cartella, Controlli, "UNIEMENS.xslt", Ns, Path.Combine(cartella, "Work"), Path.Combine(Controlli, "XSLT"))).ScriptDLL;

    /// <summary>
    /// Checks that the bytes an export returns match the file it wrote at the given name, then
    /// decodes them as UTF-8 so the rows can be matched as text.
    /// </summary>
    string Csv(byte[] file, string nome)
    {
        Assert.Equal(File.ReadAllBytes(Path.Combine(cartella, nome)), file);
        return Encoding.UTF8.GetString(file);
    }

    [Fact]
    public void Emens_MatricolaLettaArchiviataAggiuntaAlFileEdEsportata()
    {
        string tctl = Scrivi("TCTL.xml", "<DenunceRetributiveMensili><AziendaDichiarante><Matricola>1300000001</Matricola><AnnoMeseDenuncia>2024-01</AnnoMeseDenuncia></AziendaDichiarante></DenunceRetributiveMensili>");

        // Extraction, reading, enrichment and export run in this order. Enrichment receives only
        // the ZIP folder and the declaration, so the characteristics it adds come from the earlier
        // reading.
        var matricole = servizio.EstrazioneMatricoleEmens(new(tctl)).Matricole;
        var lettura = servizio.LetturaCCEmens(new(matricole, url, ""));
        var cc = XDocument.Load(servizio.ArricchimentoEmens(new(Zip, tctl)).CCFile).Descendants("CaratteristicheContributive").Single();
        string csv = Csv(servizio.EsportazioneCsvCCEmens(new(lettura.CCModel, Path.Combine(cartella, "CCEmens.csv"))).File, "CCEmens.csv");

        // The declaration's 2024-01 comes back as the number 202401.
        Assert.Equal(202401, Assert.Single(matricole).PeriodoCompetenzaInizio);
        // The enrichment adds one CaratteristicheContributive element, whose children carry these
        // three values in this order.
        Assert.Equal(["70501", "2H", "3N"], cc.Elements().Select(e => e.Value));
        Assert.StartsWith("Id|TipoCC|Matricola|AnnoMese|CSC|StringaCA|", csv);
        // The same matricola and period appear in the exported row, with the two codes joined by a
        // comma in one field.
        Assert.Contains("|Emens_ListaDenunceIndividuali|1300000001|2024-01|70501|2H,3N|1300|1301|01234567897|", csv);
        Assert.False(Root.Logger.Issues.ThereAreBlockingIssues);
    }

    [Fact]
    public void PosContributiva_MatricolaLettaArchiviataAggiuntaAlFileEdEsportata()
    {
        string tctl = Scrivi("TCTL.xml", "<DenunceMensili><Azienda><AnnoMeseDenuncia>2024-02</AnnoMeseDenuncia><CFAzienda>02345678904</CFAzienda><PosContributiva><Matricola>5100000002</Matricola></PosContributiva></Azienda></DenunceMensili>");

        // The PosContributive reading takes one more empty-string argument than the Emens one.
        var matricole = servizio.EstrazioneMatricolePosContributive(new(tctl)).Matricole;
        var lettura = servizio.LetturaCCPosContributive(new(matricole, url, "", ""));
        var cc = XDocument.Load(servizio.ArricchimentoCCPosContributive(new(Zip, tctl)).CCFile).Descendants("PosContributiva").Single().Element("CaratteristicheContributive");
        string csv = Csv(servizio.EsportazioneCsvCCPosContributive(new(lettura.CCModel, Path.Combine(cartella, "CCPosContributive.csv"))).File, "CCPosContributive.csv");

        // Only the first two children are checked by position; the UO elements and the
        // interruption period are checked by name below.
        Assert.Equal(["S", "11101"], cc.Elements().Take(2).Select(e => e.Value));
        Assert.Equal(["5101", "5102"], cc.Elements("UO").Select(e => e.Value));
        Assert.Equal("2024-02-01", cc.Element("PeriodoInterruzione").Attribute("Inizio").Value);
        Assert.Contains("|Uniemens_PosContributive|5100000002|2024-02|11101|1B|5100|5101,5102|02345678904|2015-06-01|", csv);
        Assert.False(Root.Logger.Issues.ThereAreBlockingIssues);
    }

    [Fact]
    public void MatricolaSconosciutaAlServizio_RestaSenzaCaratteristiche()
    {
        // The first position's matricola is unknown to the service, while the second is known.
        string tctl = Scrivi("TCTL.xml", "<DenunceMensili><Azienda><AnnoMeseDenuncia>2024-02</AnnoMeseDenuncia><PosContributiva><Matricola>9999999999</Matricola></PosContributiva><PosContributiva><Matricola>2800000003</Matricola></PosContributiva></Azienda></DenunceMensili>");

        var lettura = servizio.LetturaCCPosContributive(new(servizio.EstrazioneMatricolePosContributive(new(tctl)).Matricole, url, "", ""));
        var posizioni = XDocument.Load(servizio.ArricchimentoCCPosContributive(new(Zip, tctl)).CCFile).Descendants("PosContributiva");

        // The unknown matricola yields no model rather than an error, so only the known one is
        // read.
        Assert.Equal("2800000003", Assert.Single(lettura.CCModel).Matricola);
        // Positions come back in document order. The unknown one is left without a
        // CaratteristicheContributive element and the known one gets it.
        Assert.Equal([false, true], posizioni.Select(p => p.Element("CaratteristicheContributive") != null));
        Assert.False(Root.Logger.Issues.ThereAreBlockingIssues);
    }

    [Fact]
    public void PosSportSpet_AttivitaLetteArchiviateEdEsportate()
    {
        string tctl = Scrivi("TCTL.xml", "<DenunceMensili><Azienda><AnnoMeseDenuncia>2024-03</AnnoMeseDenuncia><PosSportSpet><CodiceGruppo>0012345</CodiceGruppo><NumeroAttivita>002</NumeroAttivita></PosSportSpet></Azienda></DenunceMensili>");

        // PosSportSpet extraction yields a DataSet rather than a list of matricole, and the
        // reading takes that DataSet.
        var lettura = servizio.LetturaCCPosSportSpet(new(servizio.EstrazioneMatricolePosSportSpet(new(tctl)).PosSportSpetDataSet, 0, 3, url, ""));
        // The read DataSet is saved in the working folder before enrichment, because the
        // enrichment call is given no reading result.
        lettura.DataSetCCPosSportSpet.WriteXml(Path.Combine(cartella, "CarContr_PosSportSpet_DS.xml"));
        // ScriptDLL() runs while the input is built, before the call, so the Work XSLT it writes
        // is already in place when enrichment opens it.
        var cc = XDocument.Load(servizio.ArricchimentoCCPosSportSpet(new(Controlli, Work("UNIEMens_CC_Enpals.xslt"), Ns, ScriptDLL(), tctl, Path.Combine(cartella, "PosSportSpet.xml"))).XmlOutput).Descendants("CarContrPosSportSpet").Single();
        string csv = Csv(servizio.EsportazioneCsvCCPosSportSpet(new(Path.Combine(cartella, "CCPosSportSpet.csv"), lettura.ListaCCPosSportSpet)).File, "CCPosSportSpet.csv");

        var attivita = Assert.Single(lettura.ListaCCPosSportSpet);
        Assert.Equal(("ORCHESTRA DI PROVA", "045", "2024-03"), (attivita.Denominazione, attivita.CodiceCategoria, attivita.Periodo));
        Assert.Equal(["ORCHESTRA DI PROVA", "045"], cc.Elements().Select(e => e.Value));
        // Line endings are normalised so the exact header and single row match whatever newline
        // the export writes.
        Assert.Equal("CodiceGruppo|NumeroAttivita|Periodo|Denominazione|CodiceCategoria\n0012345|002|2024-03|ORCHESTRA DI PROVA|045\n", csv.ReplaceLineEndings("\n"));
        Assert.False(Root.Logger.Issues.ThereAreBlockingIssues);
    }

    [Fact]
    public void ListaPosPA_AziendaVerificataLettaArchiviataAggiuntaAlFileEdEsportata()
    {
        string tctl = Scrivi("TCTL.xml", "<DenunceMensili><Azienda><AnnoMeseDenuncia>2024-03</AnnoMeseDenuncia><CFAzienda>80012345676</CFAzienda><ListaPosPA><PosPA><PRGAZIENDA>00001</PRGAZIENDA><Iscritto>"
            + "<EnteAppartenenza><CFAzienda>80012345676</CFAzienda><PRGAZIENDA>00001</PRGAZIENDA></EnteAppartenenza><SedeServizio><CFAzienda>80023456785</CFAzienda><PRGAZIENDA>00002</PRGAZIENDA></SedeServizio>"
            + "<GiornoInizio>2024-03-01</GiornoInizio><GiornoFine>2024-03-31</GiornoFine></Iscritto></PosPA></ListaPosPA></Azienda></DenunceMensili>");

        // Companies are taken from the declaration by the EstraiAziende XSLT written into Work by
        // ScriptDLL.
        var aziende = servizio.EstrazioneAziendePosPa(new(Controlli, Work("EstraiAziende.xslt"), Ns, ScriptDLL(), tctl)).Aziende;
        // Transmissibility is verified and characteristics are read for the same companies, and
        // the two calls differ only in their second argument.
        var verifica = servizio.LetturaVerificaTrasmissibilitaPosPa(new(aziende, 0, 3, url, ""));
        var lettura = servizio.LetturaCCPosPa(new(aziende, 1, 3, url, ""));
        var posPa = XDocument.Load(servizio.ArricchimentoCCPosPa(new(Zip, tctl)).CCFile).Descendants("PosPA").Single();
        string csv = Csv(servizio.EsportazioneCsvCCPosPa(new(lettura.CCModel, Path.Combine(cartella, "CCPosPA.csv"))).File, "CCPosPA.csv");

        // The verification reports an Esito of "0".
        Assert.Equal("0", verifica.Esito);
        // The declaring body gets only its own COM entry. The Iscritto, whose membership and
        // service bodies differ, gets both a COM and an ASL entry.
        Assert.Equal(["COM"], posPa.Element("CaratteristicheContributivePubblico").Elements("CodiceEnte").Select(e => (string)e.Attribute("tipoEnte")));
        Assert.Equal(["COM", "ASL"], posPa.Element("Iscritto").Element("CaratteristicheContributivePubblico").Elements("CodiceEnte").Select(e => (string)e.Attribute("tipoEnte")));
        // One CSV row holds the declaring company and period, both bodies with their progressives
        // and the row's type.
        Assert.Contains("|80012345676|2024-03|00001|80012345676|00001|80023456785|00002|Uniemens_PosPaEnteApp|", csv);
        Assert.False(Root.Logger.Issues.ThereAreBlockingIssues);
    }

    [Fact]
    public void ListaPosPA_OgniEnteConISoliSuoiControlli()
    {
        // Builds one Iscritto for the given membership body and service seat, each with its
        // progressive, over March 2024.
        string Iscritto(string ente, string prgEnte, string sede, string prgSede) => $"<Iscritto><EnteAppartenenza><CFAzienda>{ente}</CFAzienda><PRGAZIENDA>{prgEnte}</PRGAZIENDA></EnteAppartenenza>"
            + $"<SedeServizio><CFAzienda>{sede}</CFAzienda><PRGAZIENDA>{prgSede}</PRGAZIENDA></SedeServizio><GiornoInizio>2024-03-01</GiornoInizio><GiornoFine>2024-03-31</GiornoFine></Iscritto>";
        // The two Iscritti name the same two bodies with their roles swapped.
        string tctl = Scrivi("TCTL.xml", "<DenunceMensili><Azienda><AnnoMeseDenuncia>2024-03</AnnoMeseDenuncia><CFAzienda>80012345676</CFAzienda><ListaPosPA><PosPA><PRGAZIENDA>00001</PRGAZIENDA>"
            + Iscritto("80034567893", "00003", "80012345676", "00001") + Iscritto("80012345676", "00001", "80034567893", "00003") + "</PosPA></ListaPosPA></Azienda></DenunceMensili>");

        var aziende = servizio.EstrazioneAziendePosPa(new(Controlli, Work("EstraiAziende.xslt"), Ns, ScriptDLL(), tctl)).Aziende;
        servizio.LetturaCCPosPa(new(aziende, 1, 3, url, ""));
        var iscritti = XDocument.Load(servizio.ArricchimentoCCPosPa(new(Zip, tctl)).CCFile).Descendants("Iscritto");

        // For each Iscritto, the Attributi counts per CodiceEnte are 0 then 2 and 2 then 0. The
        // attributes follow the body they belong to, not the position it holds.
        Assert.Equal([[0, 2], [2, 0]], iscritti.Select(i => i.Element("CaratteristicheContributivePubblico").Elements("CodiceEnte").Select(e => e.Descendants("Attributi").Count())));
        Assert.False(Root.Logger.Issues.ThereAreBlockingIssues);
    }

    /// <summary>Descriptions and attribute values with commas come back whole, for the declaring body and for its membership bodies.</summary>
    [Fact]
    public void ListaPosPA_VirgoleNeiControlliRestanoNeiValori()
    {
        // One characteristic whose first control has a comma in its description and in its
        // attribute value. The second control has a comma in its description and no attributes.
        var car = new WS_CC.o_car_cont_pub { dataSistema = new DateTime(2024, 3, 1), codiceEnte = new() { tipoEnte = "COM", descNaturaGiuridica = "Comune", ancngCodClass = "C1", descClassificazione = "Enti locali", controlli = [
            new() { tipoControllo = "GEST", descTipoControllo = "Gestioni, ammesse", attrs = [new() { codice = "CPDEL", attributo = "S,T", dataInizio = new DateTime(2000, 1, 1) }] },
            new() { tipoControllo = "RET", descTipoControllo = "Retribuzioni, premi, indennità", attrs = [] }] } };
        // The same characteristic goes through the declaring-body mapping and through the
        // membership and seat mapping, each making its own XML node.
        var nodi = new[] {
            CCPosPaModel.MapCCPosPaModel(new() { annoMeseDenuncia = "2024-03", codFiscEnteDich = "80012345676", codLannovanEnteDich = "00001", carContPub = car }).CreaNodoCCPosPa(),
            CCPosPaModel.MapCCPosPaEnteSedeModel("80012345676", "2024-03", "00001", new() { enteApp = new(), sedeSrv = new(), carContPub = [car] }).CreaNodoCCPosPaEnteSede() };

        // In both nodes each Controllo keeps its whole description and attribute value. The
        // control without attributes gives null through the ?. chain.
        Assert.All(nodi, n => Assert.Equal([("Gestioni, ammesse", "S,T"), ("Retribuzioni, premi, indennità", null)],
            n.Descendants("Controllo").Select(c => ((string)c.Attribute("descTipoControllo"), (string)c.Element("Attributi")?.Element("Attributo")))));
    }

    [Fact]
    public void PosAgri_PosizioneLettaArchiviataAggiuntaAlFileEdEsportata()
    {
        string tctl = Scrivi("TCTL.xml", "<DenunceMensili><Azienda><AnnoMeseDenuncia>2024-03</AnnoMeseDenuncia><CFAzienda>04567890126</CFAzienda><PosAgri><CIDA>0581000012</CIDA></PosAgri></Azienda></DenunceMensili>");
        object scriptDLL = ScriptDLL();
        // The same path is given to the extraction and then overwritten with the read DataSet
        // before enrichment.
        string dataSet = Path.Combine(cartella, "CarContr_DMAG_DS.xml");

        var estrazione = servizio.EstrazioneMatricolePosAgri(new(Controlli, Work("CIDAInput.xslt"), Ns, scriptDLL, tctl, dataSet));
        var lettura = servizio.LetturaCCPosAgri(new(estrazione.DataSetPosAgri, 0, 3, url, ""));
        // Replaces the extraction's file with the reading's DataSet, which is what the enrichment
        // call that follows finds there.
        lettura.DataSetCCPosAgri.WriteXml(dataSet);
        var cc = XDocument.Load(servizio.ArricchimentoCCPosAgri(new(Controlli, Work("UNIEMens_CC_DMAG.xslt"), Ns, scriptDLL, tctl, Path.Combine(cartella, "PosAgri.xml"))).XmlOutput).Descendants("CarContrPosAgri").Single();
        string csv = Csv(servizio.EsportazioneCsvCCPosAgri(new(Path.Combine(cartella, "CCPosAgri.csv"), lettura.ListaCCPosAgri)).File, "CCPosAgri.csv");

        var posizione = Assert.Single(lettura.ListaCCPosAgri);
        // The single position comes back with Esito "0" along with its ISTAT code and
        // municipality.
        Assert.Equal(("0", "058091", "ROMA"), (posizione.Esito, posizione.CodiceIstatAzienda, posizione.ComuneResidenza));
        Assert.Equal(["A1", "B2"], cc.Element("ListaCodAg").Elements("CodAg").Select(e => e.Value));
        // The leading newline anchors the match at the start of a data row, which begins with the
        // CIDA.
        Assert.Contains("\n0581000012|P||04567890126|", csv.ReplaceLineEndings("\n"));
        Assert.False(Root.Logger.Issues.ThereAreBlockingIssues);
    }
}
