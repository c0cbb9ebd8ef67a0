using System.Xml.Serialization;
using LANDERIO.Validatore.Common;
using LANDERIO.Validatore.Services.ControlliService.IO;
using LANDERIO.Validatore.Services.RicevutaService.IO;
using LANDERIO.Validatore.UniEMens;

namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

/// <summary>
/// Argomento dell'errore del log
/// </summary>
[XmlRoot("arg")]
public class LogValArg
{
    /// <summary>
    /// Errore
    /// </summary>
    [XmlAttribute("DatoErrato")] public string? DatoErrato { get; set; }
    /// <summary>
    /// Valore dell'argomento
    /// </summary>
    [XmlText] public string? Value { get; set; }
}



/// <summary>
/// Chiave per la corrente denuncia del log
/// </summary>
[XmlRoot("chiave")]
public class LogValChiave
{
    /// <summary>
    /// Nome della chiave
    /// </summary>
    [XmlAttribute("Nome")] public string? valore { get; set; }
    /// <summary>
    /// Valore della chiave
    /// </summary>
    [XmlText] public string? Value { get; set; }
}



/// <summary>
/// Ogni singolo errore
/// </summary>
[XmlRoot("Errore")]
public class LogValErrore
{
    /// <summary>
    /// Errore
    /// </summary>
    [XmlAttribute("iderr")] public string? iderr { get; set; }
    /// <summary>
    /// Errore
    /// </summary>
    [XmlAttribute("gravita")] public string? gravita { get; set; }
    /// <summary>
    /// Contesto*
    /// (DedNosegnalata per Denuncia NEG)
    /// </summary>
    [XmlAttribute("contesto")] public string? contesto { get; set; }
    /// <summary>
    /// Errore
    /// </summary>
    [XmlElement("Msg")] public string? Msg { get; set; } = null!;
    /// <summary>
    /// Elenco delle chiavi
    /// </summary>
    [XmlElement("Chiave")] public List<LogValChiave>? Chiavi { get; set; }
    /// <summary>
    /// Elenco degli argomenti
    /// </summary>
    [XmlElement("Argomento")] public List<LogValArg>? Argomenti { get; set; }

    /// <summary>
    /// AnnoMeseDenuncia, può mancare
    /// </summary>
    [XmlElement("AnnoMeseDenuncia")] public string? AnnoMeseDenuncia { get; set; }
    /// <summary>
    /// Codice fiscale o Matricola, può mancare all'interno del Tag
    /// </summary>
    [XmlElement("CFAzienda")] public string? CFAzienda { get; set; }
    /// <summary>
    /// Axis
    /// </summary>
    [XmlElement("Matricola")] public string? Matricola { get; set; }
    /// <summary>
    /// CF Lavoratore
    /// </summary>
    [XmlElement("CFLavoratore")] public string? CFLavoratore { get; set; }

    /// <summary>
    /// Riga Interna (che può non essere presente)
    /// </summary>
    [XmlIgnore] public string? riga { get; set; }
    /// <summary>
    /// Posizione Interna (che può non essere presente)
    /// </summary>
    [XmlIgnore] public string? pos { get; set; }
    /// <summary>
    /// Errore di prospetto trovato
    /// </summary>
    [XmlText] public string? ErroreValidazione { get; set; }

    /// <summary>
    /// A worker tax code, even an empty one, marks the filing as Axis; otherwise a blank company
    /// tax code means Unica and any other value means Individuale.
    /// </summary>
    public TipoDenuncia TipoDenuncia =>
        this.CFLavoratore != null
            ? TipoDenuncia.Axis
            : String.IsNullOrWhiteSpace(this.CFAzienda)
                ? TipoDenuncia.Unica
                : TipoDenuncia.Individuale;

    /// <summary>
    /// Chiave di confronto
    /// </summary>
    public string? ChiaveDenuncia { get {
        // Five markers, *A to *E, each on its own line, so ChiaveXPathDenuncia can replace each
        // marker with its XPath fragment; null fields produce empty values.
        var res = $"*AðŸš§ä{this.TipoDenuncia}\n*BðŸš§ä{this.AnnoMeseDenuncia}\n*CðŸš§ä{this.CFAzienda}\n*DðŸš§ä{this.Matricola}\n*EðŸš§ä{this.CFLavoratore}\n";
        return res;
    }}

    /// <summary>
    /// Builds an XPath predicate from ChiaveDenuncia by replacing each marker with the matching
    /// element test under QuadroDenuncia.
    /// </summary>
    public string ChiaveXPathDenuncia { get {
        var content = this.ChiaveDenuncia;
        var q = content!
           .Replace("*A" + "ðŸš§ä", "//*[local-name() = 'QuadroDenuncia']/")
           .Replace( "*B" + "ðŸš§ä", "*[local-name() = 'DenunciaPeriodo'][*[local-name() = 'AnnoMese'] = ")
           .Replace("*C" + "ðŸš§ä", "and *[local-name() = 'DatoreLavoro']/*[local-name() = 'DatiAnagrafici']/*[local-name() = 'CodiceFiscale'] = ")
           .Replace( "*D" + "ðŸš§ä", "and *[local-name() = 'MatricolaAzienda'] = ")
           .Replace( "*E" + "ðŸš§ä", "and *[local-name() = 'LavoratoreDenuncia']/*[local-name() = 'DatiAnagrafici']/*[local-name() = 'CodiceFiscale'] = ");
        // Applies only to strings shorter than six characters; it strips one trailing newline.
        if (q.Length<"//*[..".Length && q[^1] == '\n')
            q = q[..^1];
        // Cuts off four characters, leaving a trailing space so the result ends in "and ".
        if (q.EndsWith(" and "))
            q = q[..^4];
        if (q.Length<"//*[..".Length && q[^1] == '\n')
            q = q[..^1];
        // An empty key falls back to a predicate that matches every element.
        if (String.IsNullOrWhiteSpace(q))
            return "//*[True]";
        // Newlines become LINEFEED tags and double quotes become single quotes, so the text can be
        // stored in XML and embedded in the XPath; trailing brackets are trimmed.
        return q.Replace("\n", "<LINEFEED/>").Replace("\"", "'").Trim().TrimEnd(']');
    }}

    /// <summary>
    /// Compares every scalar field except ChiaveDenuncia-derived values, Chiavi, Argomenti and
    /// ErroreValidazione; it does not override object.Equals or GetHashCode.
    /// </summary>
    public bool Equals(LogValErrore anotherObj)
    {
        return this.iderr == anotherObj.iderr
               && this.gravita == anotherObj.gravita
               && this.contesto == anotherObj.contesto
               && this.Msg == anotherObj.Msg
               && this.AnnoMeseDenuncia == anotherObj.AnnoMeseDenuncia
               && this.CFAzienda == anotherObj.CFAzienda
               && this.Matricola == anotherObj.Matricola
               && this.CFLavoratore == anotherObj.CFLavoratore
               && this.riga == anotherObj.riga
               && this.pos == anotherObj.pos;

    }

    public override string ToString()
    {
        // Short form: severity, code, then the message and the worker tax code on a second line.
        return this.gravita + ": " + this.iderr + "\n" + this.Msg + " " + this.CFLavoratore;
    }
}


/// <summary>
/// Scrive l'esito dell'elaborazione di un elenco di file Quadrati su un file di Log
/// </summary>
[XmlRoot("Elaborazione")]
public partial class LogVal
{
    /// <summary>
    /// Data e Ora di inizio
    /// </summary>
    [XmlElement("Inizio")] public string Inizio { get; set; } = null!;
    /// <summary>
    /// Quando partono gli errori. fino a quel momento non ce ne sono stati.
    /// </summary>
    [XmlElement("Errore")] public List<LogValErrore> Errori { get; set; } = null!;
    /// <summary>
    /// Codici di errore da non segnalare in fase di controllo. Sono già stati considerati bonificati nella prima esecuzione
    /// </summary>
    [XmlIgnore] public List<string> CodiciErroriForzati { get; set; } = null!;
    /// <summary>
    /// Data e Ora di fine
    /// </summary>
    [XmlElement("Fine")] public string Fine { get; set; } = null!;

    /// <summary>
    /// Elimina il contenuto interno, così da poterci riscrivere sopra
    /// </summary>
    public void Clear() {
        // Sets every field to null, including Errori, so callers must reassign the lists before
        // adding to them.
        this.Inizio = null!;
        this.Errori = null!;
        this.Fine = null!;
        this.CodiciErroriForzati = null!;
    }


    /// <summary>
    /// Raccoglie gli esiti della validazione riportata in ValidazioneSchemaINOutput nel file di log
    /// </summary>
    /// <param name="validazione">Esiti della validazione riportata in ValidazioneSchemaINOutput</param>
    public void RestoreValidazioneIN(ValidazioneSchemaINOutput validazione) {
        // Earlier errors are replaced, not merged; only templates nested exactly two
        // ValidazioneItem levels deep are collected.
        this.Errori = new List<LogValErrore>();
        foreach (var item in validazione.Errors!.Items!)
        {
            if (item is ValidazioneItem vi) {
                foreach (var vIItem in vi.Items!) {
                    if (vIItem is ValidazioneItem vi2)
                    {
                        foreach (var vI2Item in vi2.Items!)
                        {
                            if (vI2Item is ValidazioneTemplate vt)
                            {
                                // VCI100 is looked up as VCI100.100 and a null code as NULL; a
                                // code not present in _codici throws, and ### in the message is
                                // replaced by the offending data.
                                this.Errori.Add(new LogValErrore {
                                    iderr = vt.Context?.Codice ?? "?",
                                    gravita = ((int)vt!.Gravita).ToString(),
                                    Msg = _codici[vt.Codice=="VCI100"?"VCI100.100":(vt.Codice??"NULL")].
                                        Replace("###", vt.Dato.SafeJoin()),
                                    riga = "" +  vt.Context?.RigaPadre,
                                    Matricola = vt.Context?.MatricolaAzienda,
                                    Chiavi = (new[] { new LogValChiave { valore = "P_N", Value = vt.Context?.Path} }).ToList(),
                                });
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Raccoglie gli esiti della validazione riportata in ValidazioneSchemaOUTOutput nel file di log
    /// </summary>
    /// <param name="validazione">Esiti della validazione riportata in ValidazioneSchemaOUTOutput</param>
    public void RestoreValidazioneOUT(ValidazioneSchemaOUTOutput validazione) {
        // Errors are replaced; only top-level ValidazioneTemplate items are read, and ### becomes
        // the company matricola and the key, separated by a comma.
        this.Errori = new List<LogValErrore>();
        foreach (var item in validazione.Errors!.Items!) {
            if (item is ValidazioneTemplate vt)
            {
                this.Errori.Add(new LogValErrore {
                    iderr = vt.Codice,
                    gravita = ((int)vt!.Gravita).ToString(),
                    Msg = _codici[vt.Codice=="VCI100"?"VCI100.100":(vt.Codice??"NULL")]
                        .Replace("###", vt.Context?.MatricolaAzienda + ", " + vt.Context?.Chiave),
                    Chiavi = (new[] { new LogValChiave { valore = "CF", Value = vt.Context?.Chiave} }).ToList(),
                });
            }
        }
    }
    
    /// <summary>
    /// Ripristino del file di log
    /// </summary>
    /// <param name="fileName">Nome del file</param>
    public void Restore(string fileName) {
        // Clear runs first, so CodiciErroriForzati is null after loading because it is not
        // serialized.
        using var sr = new StreamReader(fileName);
        var serializer = new XmlSerializer(typeof(LogVal));
        this.Clear();
        var n = (LogVal)serializer.Deserialize(sr)!;
        // Copies the fields into this instance instead of returning the new object, keeping
        // references held elsewhere valid.
        this.Errori = n.Errori;
        this.Fine = n.Fine;
        this.Inizio = n.Inizio;
    }
}
