using System.Xml.Linq;
using LANDERIO.Validatore;
using LANDERIO.Validatore.Common.Logging;
using LANDERIO.Validatore.Services.ApplicazioneService;
using LANDERIO.Validatore.Services.ApplicazioneService.IO;
using LANDERIO.ValidatoreAuto.Worker;
using Xunit;

namespace LANDERIO.Tests;

/// <summary>
/// The whole elaboration through ValidatoreWorker.Run, as the host calls it, against the stand-in's
/// sample declarations; each test works in a folder of its own.
/// </summary>
[Collection("Root")]
public class ElaborazioneTests
{
    /// <summary>
    /// xUnit builds the class for each test, so every test gets its own root folder and no outputs
    /// mix.
    /// </summary>
    readonly string radice = Directory.CreateTempSubdirectory("elaborazione").FullName;

    /// <summary>The folder "in" holding copies of the stand-in's samples.</summary>
    string Ingresso(params string[] campioni)
    {
        string cartella = Directory.CreateDirectory(Cartella("in")).FullName;
        foreach (var campione in campioni)
            File.Copy(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/LanderioServer/samples", campione), Path.Combine(cartella, campione));
        return cartella;
    }

    string Cartella(string nome) => Path.Combine(radice, nome);

    /// <summary>
    /// Only the numeric code of the worker's Exit is kept, e.g. 100 or 101.
    /// </summary>
    static int Esegui(params string[] args) => new ValidatoreWorker().Run(args).Code;

    /// <summary>Writes an interface file sending the output to <paramref name="output"/>, with the given FileDaElaborare.</summary>
    static string Interfaccia(string file, string output, string fileDaElaborare)
    {
        // The fixed Ambiente block turns off automatic forcing, separate output folders, console
        // echo and verbose messages; fileDaElaborare is inserted as-is, so callers pass the whole
        // FileDaElaborare element.
        File.WriteAllText(file, $"<UniEMensIndivAutoInterface><Ambiente><RitornoProgramma>OK</RitornoProgramma><VersioneProtocolloInterfaccia>1.0</VersioneProtocolloInterfaccia><PercorsoOutput>{output}</PercorsoOutput>" +
            "<AbilitaForzaturaAutomatica>NO</AbilitaForzaturaAutomatica><SeparaPercorsiOutput>NO</SeparaPercorsiOutput><EchoMessaggiSuConsole>NO</EchoMessaggiSuConsole><MessaggiVerbosi>NO</MessaggiVerbosi></Ambiente>" +
            fileDaElaborare + "</UniEMensIndivAutoInterface>");
        return file;
    }

    /// <summary>
    /// Single fails unless the folder holds exactly one Elaborazione_*_Output.xml, so each check
    /// also proves that a run writes one result file.
    /// </summary>
    static string Esito(string cartella) => File.ReadAllText(Directory.GetFiles(cartella, "Elaborazione_*_Output.xml").Single());

    /// <summary>Without --outputFolder every output goes beside the input files.</summary>
    [Fact]
    public void Flat_PosContributivaPulita_100RicevutaCopieEsitoECopiaDelLog()
    {
        // Named output because, without --outputFolder, the input folder also receives every
        // output.
        string output = Ingresso("UniEmens_PosContributiva.xml");

        Assert.Equal(100, Esegui("flat", "--inputFolder", output));

        using (var ricevuta = System.IO.Compression.ZipFile.OpenRead(Directory.GetFiles(output, "V2-*-UniEmens_PosContributiva.UniEM").Single()))
        {
            // The .sgn is the MD5 of the encrypted .cry beside it.
            byte[] Leggi(string estensione) { using var m = new MemoryStream(); ricevuta.Entries.Single(e => e.Name.EndsWith(estensione)).Open().CopyTo(m); return m.ToArray(); }
            // Leggi picks the only entry whose name ends with the extension; Single fails if the
            // receipt lacks either file or holds two.
            Assert.Equal(System.Security.Cryptography.MD5.HashData(Leggi(".cry")), Leggi(".sgn"));
        }
        // The directory listing is the superset: all six listed files must be present beside the
        // input.
        Assert.Subset(Directory.GetFiles(output).Select(Path.GetFileName).ToHashSet(), new HashSet<string> { "UniEmens_PosContributiva.xml", "UniEmens_PosContributiva_TCTLResult.xml",
            "UniEmens_PosContributiva_TCTLResult_CC.xml", "UniEmens_PosContributiva_CCPosContributive.csv", "UniEmens_PosContributiva_Ricevuta.xml", "UniEmens_PosContributiva_LogDistinta.html" });
        Assert.Contains("<EsitoElaborazione RC=\"OK\" NomeFile=\"UniEmens_PosContributiva.xml\">", Esito(output));
        Assert.Single(Directory.GetFiles(output, "Log-*.db"));
    }

    [Fact]
    public void Interface_FileDiInterfaccia_ElaboraLaSuaCartellaTranneSeStesso()
    {
        string input = Ingresso("UniEmens_PosContributiva.xml"), output = Cartella("out");

        Assert.Equal(100, Esegui("interface", "--file", Interfaccia(Path.Combine(input, "Conf.xml"), output, "<FileDaElaborare Modalita=\"Esecuzione\" />")));

        Assert.Single(Directory.GetFiles(output, "*.UniEM"));
        Assert.Contains("<FlussiDaElaborare>1</FlussiDaElaborare>", Esito(output));
    }

    [Fact]
    public void Interface_FileNelleEccezioni_EsclusoConIlMessaggio()
    {
        string input = Ingresso("UniEmens_PosContributiva.xml", "UniEmens_ErroriBloccanti.xml"), output = Cartella("out");
        // Percorso names the input folder and Eccezioni the file to skip; Conf.xml is written
        // under the root, outside that folder.
        string fileDaElaborare = $"<FileDaElaborare Modalita=\"Esecuzione\"><Percorso>{input}</Percorso><Eccezioni>UniEmens_ErroriBloccanti.xml</Eccezioni></FileDaElaborare>";

        // 101 even though the other file is clean, because one file was excluded.
        Assert.Equal(101, Esegui("interface", "--file", Interfaccia(Path.Combine(radice, "Conf.xml"), output, fileDaElaborare)));

        var esito = XDocument.Parse(Esito(output));
        Assert.Equal(("1", "1"), ((string)esito.Descendants("FlussiEsclusi").Single(), (string)esito.Descendants("FlussiElaboratiCorrettamente").Single()));
        Assert.Contains(esito.Descendants("Messaggio"), m => m.Value.Contains("UniEmens_ErroriBloccanti.xml") && m.Value.Contains("scartato in quanto specificato nelle Eccezioni"));
    }

    /// <summary>No file reaches the output save, so the output folder is made only for the log copy and the result.</summary>
    [Fact]
    public void Flat_DichiarazioneNonValidaVersoCartellaNuova_101EsitoELogNellaCartella()
    {
        string input = Ingresso("UniEmens_PosContributiva.xml"), output = Cartella("out");
        string campione = Path.Combine(input, "UniEmens_PosContributiva.xml");
        // Removing the CFMittente element makes the declaration invalid, so no file reaches the
        // output save.
        File.WriteAllText(campione, File.ReadAllText(campione).Replace("<CFMittente>01234567897</CFMittente>", ""));

        Assert.Equal(101, Esegui("flat", "--inputFolder", input, "--outputFolder", output));

        Assert.Contains("<FlussiNonValidi>1</FlussiNonValidi>", Esito(output));
        Assert.Single(Directory.GetFiles(output, "Log-*.db"));
    }

    [Fact]
    public void Flat_ErroriForzabiliEBloccanti_101LogValERapportiInEsito()
    {
        string input = Ingresso("UniEmens_ErroriForzabili.xml", "UniEmens_ErroriBloccanti.xml");

        Assert.Equal(101, Esegui("flat", "--inputFolder", input));

        var esiti = XDocument.Parse(Esito(input)).Descendants("EsitoElaborazione").ToList();
        // RC values are sorted before comparing, so the order in which the two files are reported
        // does not matter.
        Assert.Equal(new[] { "ErroriBloccanti", "ErroriForzabili" }, esiti.Select(e => (string)e.Attribute("RC")).Order());
        // Highest gravita per result, compared as strings; they are single digits, so "2" < "3"
        // matches numeric order.
        Assert.Equal(new[] { "2", "3" }, esiti.Select(e => e.Descendants("Errore").Max(errore => (string)errore.Attribute("gravita"))).Order());
        // Without --resultFilesFolder, the PDF and XLSX reports go to an "esito" subfolder of the
        // input folder and must be non-empty.
        foreach (var report in new[] { "UniEmens_ErroriForzabili_Errori.pdf", "UniEmens_ErroriForzabili_Errori.xlsx", "UniEmens_ErroriBloccanti_Errori.pdf", "UniEmens_ErroriBloccanti_Errori.xlsx" })
            Assert.True(new FileInfo(Path.Combine(input, "esito", report)).Length > 0, report);
        // Neither file is clean, so no receipt is written.
        Assert.Empty(Directory.GetFiles(input, "*.UniEM"));
    }

    [Fact]
    public void Flat_AutoForce_ErroriForzabiliForzatiConFileForzatoERicevuta()
    {
        string input = Ingresso("UniEmens_ErroriForzabili.xml"), output = Cartella("out");

        // --autoForce still returns 101 here, although the file's result is OKConForzatura and a
        // receipt is made.
        Assert.Equal(101, Esegui("flat", "--inputFolder", input, "--outputFolder", output, "--autoForce"));

        Assert.Contains("RC=\"OKConForzatura\"", Esito(output));
        // The forced copy of the CC result holds three Forzatura elements.
        Assert.Equal(3, XDocument.Load(Path.Combine(output, "UniEmens_ErroriForzabili_TCTLResult_CC_Forz.xml")).Descendants("Forzatura").Count());
        Assert.Single(Directory.GetFiles(output, "*.UniEM"));
    }

    [Fact]
    public void Flat_Emens_NormalizzatoConLeFunzioniDiFenviRio()
    {
        // --tempFolder is given so that the Normalizzato.xml written during the run can be found
        // afterwards.
        string input = Ingresso("Emens.xml"), output = Cartella("out"), temp = Cartella("temp");

        Assert.Equal(100, Esegui("flat", "--inputFolder", input, "--outputFolder", output, "--tempFolder", temp));

        Assert.Single(Directory.GetFiles(output, "V2-*-Emens.UniEM"));
        // The second worker's 6 useful weeks become the 5 weeks of March 2024 (FenviRio's QuanteSettimaneMese).
        var normalizzato = XDocument.Load(Directory.GetFiles(temp, "Normalizzato.xml", SearchOption.AllDirectories).Single());
        // Values in document order, one per worker: 4, then 5 for the second.
        Assert.Equal(new[] { "4", "5" }, normalizzato.Descendants("SettimaneUtili").Select(s => s.Value));
    }

    [Theory]
    [InlineData("UniEmens_ListaPosPA", "CCPosPA")]
    [InlineData("UniEmens_PosAgri", "CCPosAgri")]
    [InlineData("UniEmens_PosSportSpet", "CCPosSportSpet")]
    public void Flat_AltreSezioni_100ConLeCaratteristicheDelServizio(string campione, string csv)
    {
        string input = Ingresso(campione + ".xml"), output = Cartella("out");

        Assert.Equal(100, Esegui("flat", "--inputFolder", input, "--outputFolder", output));

        Assert.Single(Directory.GetFiles(output, $"V2-*-{campione}.UniEM"));
        // At least two lines in the section's CSV, e.g. UniEmens_PosAgri_CCPosAgri.csv.
        Assert.True(File.ReadAllLines(Path.Combine(output, $"{campione}_{csv}.csv")).Length > 1);
    }

    /// <summary>
    /// The stand-in is its own proxy (it answers the absolute-form requests a proxy gets): the
    /// connectivity check and every download go through it; the settings are read back from the run's database.
    /// </summary>
    [Fact]
    public void Flat_ProxyCustom_PersistitoEUsatoDaiControlliDiConnessione()
    {
        string input = Ingresso("UniEmens_PosContributiva.xml"), output = Cartella("out"), temp = Cartella("temp");

        Assert.Equal(100, Esegui("flat", "--inputFolder", input, "--outputFolder", output, "--tempFolder", temp,
            "--proxy", "custom", "--protocol", "http", "--srv", "127.0.0.1", "--port", "5180", "--user", "utente", "--pass", "segreta"));

        // No message of Attenzione gravity in the result shows that the connection checks through
        // this proxy did not fail.
        Assert.DoesNotContain("Gravita=\"Attenzione\"", Esito(output));
        // Exactly one work folder is created under temp.
        string lavoro = Directory.GetDirectories(temp).Single();
        // Points the static Root at the run's work folder so the settings are read from its
        // database; Root stays that way after this test.
        Root.Configura(new Logger(Path.Combine(lavoro, "Log.db"), 2), lavoro, lavoro, "Log");
        var letto = new ApplicazioneService().LetturaImpostazioniApplicazione(new LetturaImpostazioniApplicazioneInput("segreta")).ConfigurazioniModel;
        Assert.Equal(("http://127.0.0.1", "5180", "utente", true, true), (letto.Indirizzo, letto.Porta, letto.Utente, letto.UsaProxy, letto.UsaAutenticazione));
    }

    /// <summary>
    /// Work folder under --tempFolder (earlier runs older than five days removed), log database, error
    /// reports, one output folder per file, and the mode in the result.
    /// </summary>
    [Fact]
    public void Flat_Opzioni_CartelleScelteSottoCartellePerFileEModalitaProva()
    {
        string input = Ingresso("UniEmens_PosContributiva.xml", "UniEmens_ErroriBloccanti.xml"), output = Cartella("out"), temp = Cartella("temp"), log = Cartella("log"), esiti = Cartella("esiti");
        string vecchia = Directory.CreateDirectory(Path.Combine(temp, "vecchia")).FullName;
        Directory.SetCreationTime(vecchia, DateTime.Now.AddDays(-6));

        Assert.Equal(101, Esegui("flat", "--inputFolder", input, "--outputFolder", output, "--tempFolder", temp, "--logFileFolder", log, "--logFileName", "Registro",
            "--resultFilesFolder", esiti, "--splitOutput", "--mode", "prova"));

        Assert.True(File.Exists(Path.Combine(Directory.GetDirectories(temp).Single(), "Inpsval.db")));
        // --logFileName sets the database name: "Registro" becomes Registro.db in --logFileFolder.
        Assert.True(File.Exists(Path.Combine(log, "Registro.db")));
        // Only the blocking file produces reports, and they go to --resultFilesFolder rather than
        // an esito subfolder.
        Assert.Equal(new[] { "UniEmens_ErroriBloccanti_Errori.pdf", "UniEmens_ErroriBloccanti_Errori.xlsx" }, Directory.GetFiles(esiti).Select(Path.GetFileName).Order());
        // --splitOutput puts each file's outputs in a subfolder named after the input without its
        // extension.
        Assert.Single(Directory.GetFiles(Path.Combine(output, "UniEmens_PosContributiva"), "*.UniEM"));
        // --mode prova appears as Modalita="Prova".
        Assert.Contains("<FileDaElaborare Modalita=\"Prova\">", Esito(output));
    }
}
