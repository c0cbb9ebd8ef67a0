// Stands in for the SOAP 1.1 service ICaratteristicheContributive of the remote LANDERIO server
// (namespace http://dto.ws.web.servaldma.lannovan.it/servaldma/, wrapped XmlSerializer messages, one
// endpoint, the operation named by the SOAPAction header). Every answer is computed from the request
// against the registry (Registro.cs) and the controls folder (controlli/).
using System.Data;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace LanderioServer;

public class ServizioCC
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace Ns = "http://dto.ws.web.servaldma.lannovan.it/servaldma/";
    static readonly XNamespace Ent = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities";
    static readonly XNamespace Ora = "http://schemas.datacontract.org/2004/07/WCF_Uniemens.Entities.Oracle";
    static readonly XNamespace EntVerifica = "http://schemas.datacontract.org/2004/07/Entities";
    static readonly XNamespace News = "http://schemas.datacontract.org/2004/07/WSFaqNewsAvvisi.Service.FaqNewsAvvisi.Models";

    readonly Registro registro;
    readonly byte[] zipControlli;

    /// <summary>Checksum of the controls zip as GetControlli compares it: the MD5 of the zip's bytes in hexadecimal.</summary>
    public string CheckSum { get; }

    public ServizioCC(Registro registro, string cartellaControlli)
    {
        this.registro = registro;
        zipControlli = Comprimi(cartellaControlli);
        CheckSum = Convert.ToHexString(MD5.HashData(zipControlli));
    }

    public async Task Rispondi(HttpContext ctx)
    {
        string azione = ctx.Request.Headers["SOAPAction"].ToString().Trim('"');
        string operazione = azione[(azione.LastIndexOf('/') + 1)..];
        XElement richiesta = (await XDocument.LoadAsync(ctx.Request.Body, LoadOptions.None, ctx.RequestAborted)).Root.Element(Soap + "Body").Elements().First();
        object[] risultato = operazione switch
        {
            "GetControlli" => GetControlli(richiesta),
            "GetCaratteristicheContributive2" => GetCaratteristicheContributive2(richiesta),
            "GetCaratteristicheContributivePosPA" => GetCaratteristicheContributivePosPA(richiesta),
            "VerificaAnagraficaExLANNOVAN" => VerificaAnagraficaExLANNOVAN(richiesta),
            "CarContrPosDMAG" => CarContrPosDMAG(richiesta),
            "CarContrPosSportSpett" => CarContrPosSportSpett(richiesta),
            "GetNewsAvvisi" => GetNewsAvvisi(richiesta),
            _ => null
        };
        XElement corpo = risultato != null
            ? new XElement(Ns + (operazione + "Response"), risultato)
            : new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", $"Operazione '{azione}' non prevista"));
        ctx.Response.StatusCode = risultato != null ? 200 : 500;
        ctx.Response.ContentType = "text/xml; charset=utf-8";
        await ctx.Response.WriteAsync(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", corpo)).ToString(SaveOptions.DisableFormatting));
    }

    object[] GetControlli(XElement r)
    {
        bool aggiornato = string.Equals(Valore(r, "existingFileCheckSum"), CheckSum, StringComparison.OrdinalIgnoreCase);
        return [new XElement(Ns + "GetControlliResult",
            aggiornato ? null : new XElement(Ent + "FileData", Convert.ToBase64String(zipControlli)),
            new XElement(Ent + "Result", aggiornato ? "OK_UpToDate" : "OK_FileDataReturned"))];
    }

    /// <summary>One CarContrUniEmens2 per requested matricola and period: Esito 0 with its characteristics, or Esito 1 when unknown.</summary>
    object[] GetCaratteristicheContributive2(XElement r)
    {
        XElement req = Figlio(r, "request");
        bool dettaglio = Valore(req, "RichiestaDettaglioSospensioni") == "true";
        var righe = Elementi(req, "DataList").Select(d =>
        {
            string matricola = Valore(d, "Matricola");
            int inizio = int.Parse(Valore(d, "PeriodoCompetenzaInizio") ?? "0"), fine = int.Parse(Valore(d, "PeriodoCompetenzaFine") ?? "0");
            var pos = registro.Matricole.FirstOrDefault(m => m.Matricola == matricola);
            // The suspensions that overlap the requested months.
            var sospensioni = pos?.Sospensioni.Where(s => s.Inizio <= Mese(fine).AddMonths(1).AddDays(-1) && s.Fine >= Mese(inizio)).ToList() ?? [];
            return new XElement(Ent + "CarContrUniEmens2",
                C(Ent, "CSC", pos?.CSC), C(Ent, "CodiceFiscaleAzienda", pos?.CodiceFiscaleAzienda), C(Ent, "CodiceStato", pos?.CodiceStato ?? 0),
                C(Ent, "DataInizioAttivita", pos?.DataInizioAttivita), C(Ent, "DataPrelievoCarContrPC", pos == null ? null : DateTime.Today.ToString("yyyy-MM-dd")),
                C(Ent, "DataRichiesta", DateTime.Today.ToString("yyyy-MM-dd")), C(Ent, "DataVariazioneStato", pos?.DataVariazioneStato),
                new XElement(Ent + "DettaglioSospensioni", dettaglio ? sospensioni.Select(s => new XElement(Ent + "PeriodoSospensione",
                    C(Ent, "CodiceStatoFinale", s.StatoFinale), C(Ent, "CodiceStatoIniziale", s.StatoIniziale),
                    C(Ent, "DataFineInterruzione", s.Fine), C(Ent, "DataInizioInterruzione", s.Inizio))) : null),
                C(Ent, "Esito", pos == null ? 1 : 0), C(Ent, "Matricola", matricola),
                C(Ent, "Messaggio", pos == null ? $"Matricola {matricola} non presente in archivio" : "OK"),
                C(Ent, "PeriodoCompetenzaFine", fine), C(Ent, "PeriodoCompetenzaInizio", inizio), C(Ent, "PresenzaSospensioni", sospensioni.Count > 0),
                C(Ent, "SedeCompetente", pos?.SedeCompetente), C(Ent, "StringaCA", pos?.StringaCA),
                C(Ent, "UnitaOperative", pos?.UnitaOperative), C(Ent, "UnitaProduttive", pos?.UnitaProduttive));
        });
        return [new XElement(Ns + "GetCaratteristicheContributive2Result", new XElement(Ent + "DataList", righe))];
    }

    /// <summary>The characteristics of each declaring public body and of its membership and service bodies; unknown bodies become error rows and Esito KO.</summary>
    object[] GetCaratteristicheContributivePosPA(XElement r)
    {
        var errori = new List<XElement>();
        var aziende = new List<XElement>();
        foreach (XElement az in Elementi(Figlio(r, "input"), "DataList"))
        {
            string cf = Valore(az, "CodFiscEnteDich"), prg = Valore(az, "CodLannovanEnteDich"), annoMese = Valore(az, "AnnoMeseDenuncia") ?? "";
            Ente ente = registro.Ente(cf, prg);
            if (ente == null)
            {
                errori.Add(RigaErrorePA(errori.Count + 1, annoMese, cf, prg, null, null, "Ente dichiarante non presente in archivio"));
                continue;
            }
            var sedi = new List<XElement>();
            foreach (XElement es in Elementi(az, "EntiSedi"))
            {
                XElement app = Figlio(es, "EnteAppartenenza"), srv = Figlio(es, "SedeServizio");
                Ente enteApp = registro.Ente(Valore(app, "CodFiscEnte"), Valore(app, "CodLannovanEnte")), enteSrv = registro.Ente(Valore(srv, "CodFiscEnte"), Valore(srv, "CodLannovanEnte"));
                if (enteApp == null || enteSrv == null)
                    errori.Add(RigaErrorePA(errori.Count + 1, annoMese, cf, prg, Valore(enteApp == null ? app : srv, "CodFiscEnte"), Valore(enteApp == null ? app : srv, "CodLannovanEnte"),
                        enteApp == null ? "Ente di appartenenza non presente in archivio" : "Sede di servizio non presente in archivio"));
                else
                    sedi.Add(new XElement(Ora + "o_ente_sede",
                        new XElement(Ora + "carContPub", CarContPub(Ora + "o_car_cont_pub", enteApp), CarContPub(Ora + "o_car_cont_pub", enteSrv)),
                        EnteNoCar("enteApp", enteApp), EnteNoCar("sedeSrv", enteSrv)));
            }
            aziende.Add(new XElement(Ora + "o_azienda", C(Ora, "annoMeseDenuncia", annoMese), CarContPub(Ora + "carContPub", ente),
                C(Ora, "codFiscEnteDich", ente.CodiceFiscale), C(Ora, "codLannovanEnteDich", ente.Progressivo), new XElement(Ora + "enteAppSedeSrv", sedi)));
        }
        return [new XElement(Ns + "GetCaratteristicheContributivePosPAResult", new XElement(Ora + "DataList", aziende),
            new XElement(Ora + "Errori", errori), C(Ora, "Esito", errori.Count == 0 ? "OK" : "KO"))];
    }

    /// <summary>Esito 0 when every employer and membership body is known and may transmit, 1 with one error row per fault otherwise.</summary>
    object[] VerificaAnagraficaExLANNOVAN(XElement r)
    {
        var errori = new List<XElement>();
        foreach (XElement az in Elementi(r, "aziende"))
        {
            string cf = Valore(az, "cFAziendaField"), prg = Valore(az, "pRGAZIENDAField"), annoMese = Valore(az, "annoMeseDenunciaField") ?? "";
            string motivo = Verifica(registro.Ente(cf, prg));
            if (motivo != null)
                errori.Add(RigaErroreVerifica(errori.Count + 1, annoMese, cf, prg, null, null, null, motivo));
            foreach (XElement app in Elementi(az, "enteAppartenenzaField"))
            {
                string cfApp = Valore(app, "cFAziendaField"), prgApp = Valore(app, "pRGAZIENDAField");
                string motivoApp = Verifica(registro.Ente(cfApp, prgApp));
                if (motivoApp != null)
                    errori.Add(RigaErroreVerifica(errori.Count + 1, annoMese, cf, prg, cfApp, prgApp, Elementi(app, "periodoField").FirstOrDefault(), motivoApp));
            }
        }
        return [new XElement(Ns + "VerificaAnagraficaExLANNOVANResult", C(EntVerifica, "Esito", errori.Count == 0 ? "0" : "1"), new XElement(EntVerifica + "RigaErrore", errori))];
    }

    static string Verifica(Ente ente) => ente == null ? "Azienda non presente in anagrafica" : ente.Trasmissibile ? null : "Azienda non abilitata alla trasmissione";

    /// <summary>Fills each PosDMAGCC row from the agricultural position of its CIDA: Esito 0, 1 (unknown CIDA) or 2 (CIDA of another employer).</summary>
    object[] CarContrPosDMAG(XElement r)
    {
        DataSet ds = LeggiDataSet(Figlio(r, "ds"));
        foreach (DataTable tabella in ds.Tables)
            foreach (DataRow riga in tabella.Rows)
            {
                var pos = registro.PosizioniAgricole.FirstOrDefault(p => p.CIDA == Campo(riga, "CIDA"));
                string cf = Campo(riga, "CodiceFiscaleAziendaDich");
                string esito = pos == null ? "1" : string.IsNullOrEmpty(cf) || cf == pos.CodiceFiscaleAziendaDich ? "0" : "2";
                Imposta(riga, "Esito", esito);
                Imposta(riga, "MotivoErrore", esito == "1" ? "CIDA non presente in archivio" : esito == "2" ? "CIDA non intestato all'azienda dichiarante" : "");
                if (esito == "0")
                    foreach (var (colonna, valore) in pos.Dati)
                        Imposta(riga, colonna, valore);
            }
        ds.AcceptChanges();
        return [ScriviDataSet(Ns + "CarContrPosDMAGResult", ds), new XElement(Ns + "TimeStampRichiesta", DateTime.Now)];
    }

    /// <summary>Fills each PosSportSpet row with the name and category of its group's activity: Esito 0, or 1 when unknown.</summary>
    object[] CarContrPosSportSpett(XElement r)
    {
        DataSet ds = LeggiDataSet(Figlio(r, "ds"));
        foreach (DataTable tabella in ds.Tables)
            foreach (DataRow riga in tabella.Rows)
            {
                var att = registro.AttivitaSportSpet.FirstOrDefault(a => a.CodiceGruppo == Campo(riga, "CodiceGruppo") && a.NumeroAttivita == Campo(riga, "NumeroAttivita"));
                Imposta(riga, "Denominazione", att?.Denominazione ?? "");
                Imposta(riga, "CodiceCategoria", att?.CodiceCategoria ?? "");
                Imposta(riga, "Esito", att == null ? "1" : "0");
            }
        ds.AcceptChanges();
        return [ScriviDataSet(Ns + "CarContrPosSportSpettResult", ds)];
    }

    /// <summary>The news of the requested application and type that are visible today.</summary>
    object[] GetNewsAvvisi(XElement r)
    {
        XElement req = Figlio(r, "request");
        int.TryParse(Valore(req, "idApplicazione"), out int idApplicazione);
        string tipo = Valore(req, "tipo");
        var notizie = registro.News.Where(n => n.IdApplicazione == idApplicazione && (string.IsNullOrEmpty(tipo) || n.Tipo.ToString() == tipo) && n.Visibile(DateTime.Today));
        return [new XElement(Ns + "GetNewsAvvisiResult", new XElement(News + "listaNewsAvvisi", notizie.Select(n => new XElement(News + "DatiNewsAvviso",
            C(News, "dataCreazione", n.DataInizio), C(News, "dataFineVisualizzazione", n.DataFine), C(News, "dataInizioVisualizzazione", n.DataInizio),
            C(News, "descrizioneBreve", n.Titolo), C(News, "descrizioneEstesa", n.Testo), C(News, "idApplicazione", n.IdApplicazione), C(News, "idNewsAvviso", n.Id),
            C(News, "priorita", n.Tipo), C(News, "titolo", n.Titolo), C(News, "visibilita", 1)))))];
    }

    XElement CarContPub(XName nome, Ente e) => new(nome,
        new XElement(Ora + "codiceEnte", C(Ora, "ancngCodClass", e.ancngCodClass),
            new XElement(Ora + "controlli", e.controlli.Select(c => new XElement(Ora + "o_controllo",
                new XElement(Ora + "attrs", c.attrs.Select(a => new XElement(Ora + "o_attr", C(Ora, "attributo", a.attributo), C(Ora, "codice", a.codice), C(Ora, "dataFine", a.dataFine), C(Ora, "dataInizio", a.dataInizio)))),
                C(Ora, "descTipoControllo", c.descTipoControllo), C(Ora, "tipoControllo", c.tipoControllo)))),
            C(Ora, "descClassificazione", e.descClassificazione), C(Ora, "descNaturaGiuridica", e.descNaturaGiuridica),
            C(Ora, "idNaturaGiuridica", e.idNaturaGiuridica), C(Ora, "tipoEnte", e.tipoEnte)),
        C(Ora, "dataSistema", DateTime.Today));

    static XElement EnteNoCar(string nome, Ente e) => new(Ora + nome, C(Ora, "codFiscEnte", e.CodiceFiscale), C(Ora, "codLannovanEnte", e.Progressivo), C(Ora, "esito", 0), C(Ora, "motivo", ""));

    static XElement RigaErrorePA(int id, string annoMese, string cf, string prg, string cfApp, string prgApp, string motivo) => new(Ora + "CCRigaErrore",
        C(Ora, "Anno", Anno(annoMese)), C(Ora, "CFAzienda_APP", cfApp), C(Ora, "CFAzienda_DICH", cf), C(Ora, "IdRiga", id), C(Ora, "Mese", MeseDi(annoMese)),
        C(Ora, "MotivoErrore", motivo), C(Ora, "PRGAZIENDA_APP", prgApp), C(Ora, "PRGAZIENDA_DICH", prg));

    static XElement RigaErroreVerifica(int id, string annoMese, string cf, string prg, string cfApp, string prgApp, XElement periodo, string motivo) => new(EntVerifica + "EsitoVerificaAnagraficaExLANNOVANRigaErrore",
        C(EntVerifica, "Anno", Anno(annoMese)), C(EntVerifica, "CFAzienda_APP", cfApp), C(EntVerifica, "CFAzienda_DICH", cf),
        C(EntVerifica, "DataFine", Valore(periodo, "giornoFineField")), C(EntVerifica, "DataInizio", Valore(periodo, "giornoInizioField")),
        C(EntVerifica, "IdRiga", id), C(EntVerifica, "Mese", MeseDi(annoMese)), C(EntVerifica, "MotivoErrore", motivo),
        C(EntVerifica, "PRGAZIENDA_APP", prgApp), C(EntVerifica, "PRGAZIENDA_DICH", prg));

    static string Anno(string annoMese) => annoMese.Length >= 4 ? annoMese[..4] : annoMese;
    static string MeseDi(string annoMese) => annoMese.Length >= 6 ? annoMese[^2..] : "";
    static DateTime Mese(int annoMese) => annoMese > 100 ? new DateTime(annoMese / 100, Math.Clamp(annoMese % 100, 1, 12), 1) : DateTime.MinValue;

    /// <summary>An element in the given namespace, or nothing for a null value (the client reads a missing element as null).</summary>
    static XElement C(XNamespace ns, string nome, object valore) => valore == null ? null : new XElement(ns + nome, valore);

    static XElement Figlio(XElement e, string nome) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == nome);
    static string Valore(XElement e, string nome) => Figlio(e, nome)?.Value;
    static IEnumerable<XElement> Elementi(XElement e, string nomeLista) => Figlio(e, nomeLista)?.Elements() ?? [];

    static string Campo(DataRow riga, string colonna) => riga.Table.Columns.Contains(colonna) ? riga[colonna] as string : null;

    static void Imposta(DataRow riga, string colonna, string valore)
    {
        if (!riga.Table.Columns.Contains(colonna))
            riga.Table.Columns.Add(colonna, typeof(string));
        riga[colonna] = valore;
    }

    /// <summary>A DataSet as XmlSerializer writes it: its schema, then its diffgram, inside the member element.</summary>
    static DataSet LeggiDataSet(XElement e)
    {
        var ds = new DataSet();
        using var lettore = e.CreateReader();
        lettore.MoveToContent();
        ((IXmlSerializable)ds).ReadXml(lettore);
        return ds;
    }

    static XElement ScriviDataSet(XName nome, DataSet ds)
    {
        var testo = new StringBuilder();
        using (var scrittore = XmlWriter.Create(testo, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto }))
        {
            scrittore.WriteStartElement(nome.LocalName, nome.NamespaceName);
            ((IXmlSerializable)ds).WriteXml(scrittore);
            scrittore.WriteEndElement();
        }
        return XElement.Parse(testo.ToString());
    }

    /// <summary>The controls folder as one zip, entries in name order with a fixed time, so its checksum stays the same between starts.</summary>
    static byte[] Comprimi(string cartella)
    {
        var flusso = new MemoryStream();
        using (var zip = new ZipArchive(flusso, ZipArchiveMode.Create, true))
            foreach (string file in Directory.GetFiles(cartella, "*", SearchOption.AllDirectories).Order(StringComparer.Ordinal))
            {
                var voce = zip.CreateEntry(Path.GetRelativePath(cartella, file).Replace('\\', '/'));
                voce.LastWriteTime = new DateTimeOffset(2025, 1, 1, 0, 0, 0, TimeSpan.Zero);
                using var destinazione = voce.Open();
                using var origine = File.OpenRead(file);
                origine.CopyTo(destinazione);
            }
        return flusso.ToArray();
    }
}
