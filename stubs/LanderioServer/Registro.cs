// Stands in for the archives of the remote LANDERIO server: the employers, matricole, public
// bodies, agricultural positions, sport/show activities and news that the SOAP service answers
// from, read from data/registro.json.
using System.Text.Json;

namespace LanderioServer;

public record Sospensione(DateTime Inizio, DateTime Fine, int StatoIniziale, int StatoFinale);

public record PosizioneAziendale(string Matricola, string CodiceFiscaleAzienda, string CSC, string StringaCA, string SedeCompetente,
    string UnitaOperative, string UnitaProduttive, string DataInizioAttivita, string DataVariazioneStato, int CodiceStato, List<Sospensione> Sospensioni);

public record Attributo(string codice, string attributo, DateTime dataInizio, DateTime dataFine);

public record Controllo(string tipoControllo, string descTipoControllo, List<Attributo> attrs);

public record Ente(string CodiceFiscale, string Progressivo, bool Trasmissibile, string tipoEnte, int idNaturaGiuridica, string descNaturaGiuridica,
    string ancngCodClass, string descClassificazione, List<Controllo> controlli);

public record PosizioneAgricola(string CIDA, string CodiceFiscaleAziendaDich, Dictionary<string, string> Dati);

public record AttivitaSportSpet(string CodiceGruppo, string NumeroAttivita, string Denominazione, string CodiceCategoria);

public record Notizia(int Id, int IdApplicazione, int Tipo, string Titolo, string Testo, DateTime DataInizio, DateTime DataFine)
{
    public bool Visibile(DateTime giorno) => DataInizio <= giorno && giorno <= DataFine;
}

public record Registro(List<PosizioneAziendale> Matricole, List<Ente> Enti, List<PosizioneAgricola> PosizioniAgricole,
    List<AttivitaSportSpet> AttivitaSportSpet, List<Notizia> News)
{
    public static Registro Carica(string percorso) => JsonSerializer.Deserialize<Registro>(File.ReadAllText(percorso));

    /// <summary>A body is known by its fiscal code; a progressive code, when given, must be its own.</summary>
    public Ente Ente(string codiceFiscale, string progressivo) =>
        Enti.FirstOrDefault(e => e.CodiceFiscale == codiceFiscale && (string.IsNullOrEmpty(progressivo) || e.Progressivo == progressivo));
}
