/*
 * Builds display-ready grouped errors from the same raw records. Each record yields an entry with
 * identity fields and a cleaned message with its argument values. It also yields the record's
 * keys, split into a main dictionary and optional BRMP and BRCIG sections. Entries are merged when
 * their gravity and all three dictionaries match, and the merged entry keeps every record's error.
 * On failure the error is logged and null is returned; a null input gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LANDERIO.Validatore.Business;

/// <summary>
/// Hides the base Map with its own version; grouping here uses the dictionaries, not the inherited
/// Equals.
/// </summary>
public class ErroriControlliViewModel : ErroriControlliModel
{
    #region Azienda

    public string? RagSocAzienda { get; set; }

    #endregion

    #region dipendenti

    public string? CSC { get; set; }
    public string? StringaCA { get; set; }

    #endregion

    #region voci di errore

    /// <summary>
    /// One Errore for each record merged into this entry, in the order the records arrive.
    /// </summary>
    public List<Errore> ListaErrori { get; set; } = new List<Errore>();
    /// <summary>
    /// Holds the record's keys before any BRMP or BRCIG marker, after renaming, and serves as the
    /// main grouping identity.
    /// </summary>
    public Dictionary<string, string> ChiaveValore { get; set; } = new Dictionary<string, string>();

    /// <summary>
    /// Stays null unless a BRMP key appears; an empty dictionary, which occurs when nothing follows
    /// the marker, does not group with null.
    /// </summary>
    public Dictionary<string, string>? MeseRiferimento { get; set; }

    public Dictionary<string, string>? CIGPregressa { get; set; }

    #endregion        
    
    #region metodi di mapping, comparazione e calcolo hash per merge con model ottimizzato

    /// <summary>
    /// Unlike the base Map, a null err returns an empty list, and merged errors are concatenated
    /// without removing duplicates.
    /// </summary>
    public new static List<ErroriControlliViewModel> Map(ElaborazioneErrore[]? err)
    {
        var model = new List<ErroriControlliViewModel>();

        try
        {
            if (err != null)
            {
                foreach (var el in err)
                {
                    var cfLav = string.Empty;
                    var cfaz = string.Empty;
                    var ragSoc = string.Empty;
                    var anno = string.Empty;

                    cfLav = el.chiave.FirstOrDefault(item => item.valore == "CFLavoratore")?.Value;
                    cfaz = el.chiave.FirstOrDefault(item => item.valore == "CFAzienda")?.Value;
                    ragSoc = el.chiave.FirstOrDefault(item => item.valore == "RagSocAzienda")?.Value;
                    anno = el.chiave.FirstOrDefault(item => item.valore == "AnnoMeseDenuncia")?.Value;

                    // For agricultural contexts the worker tax code comes only from
                    // "CodiceFiscaleLavoratore", and becomes null if that key is absent even when
                    // CFLavoratore exists; a context containing both markers applies both
                    // overrides.
                    if (el.contesto.Contains("PosAgri"))
                    {
                        cfLav = el.chiave.FirstOrDefault(item => item.valore == "CodiceFiscaleLavoratore")?.Value;
                    }

                    // PosPA records use descriptive key names for the company code, company name
                    // and declaration month.
                    if (el.contesto.Contains("PosPA"))
                    {
                        cfaz = el.chiave.FirstOrDefault(item => item.valore == "Codice Fiscale dell'Azienda")?.Value;
                        ragSoc = el.chiave.FirstOrDefault(item => item.valore == "Ragione Sociale dell'Azienda")?.Value;
                        anno = el.chiave.FirstOrDefault(item => item.valore == "Anno-Mese della denuncia")?.Value;
                    }

                    var em = new ErroriControlliViewModel()
                    {
                        CFAzienda = cfaz,
                        RagSocAzienda = ragSoc,
                        AnnoMeseDenuncia = anno,
                        Gravita = el.gravita,
                        Matricola = el.chiave.FirstOrDefault(item => item.valore == "Matricola")?.Value,
                        Qualifica = el.chiave.FirstOrDefault(item => item.valore == "Qualifica")?.Value,
                        TipoContribuzione = el.chiave.FirstOrDefault(item => item.valore == "TipoContribuzione")?.Value, // comune a pos contr e agri
                        TipoDenuncia = ErroriControlliModel.GetTipoDenuncia(el.contesto), // comune a pos contr e agri
                        TipoManodopera = el.chiave.FirstOrDefault(item => item.valore == "TipoManodopera")?.Value, // comune a pos contr e agri
                        CFLavoratore = cfLav,
                        CIDA = el.chiave.FirstOrDefault(item => item.valore == "CIDA")?.Value,
                        CIDASomministrata = el.chiave.FirstOrDefault(item => item.valore == "CIDASomministrata")?.Value,
                        CSC = el.chiave.FirstOrDefault(item => item.valore == "CSC")?.Value,
                        StringaCA = el.chiave.FirstOrDefault(item => item.valore == "Stringa CA")?.Value,
                    };

                    var er = new Errore();
                    er.Contesto = el.contesto;
                    // Replaces each 'Ã' with 'à' and collapses every whitespace run into one
                    // space, so "Campo   non\nvalido" becomes "Campo non valido"; the ends are not
                    // trimmed.
                    er.Messaggio = Regex.Replace(el.Msg.Replace('Ã', 'à'), @"\s+", " ");

                    // Records without arguments keep an empty DatiErrati list.
                    if (el.arg != null)
                    {
                        foreach (var item in el.arg)
                        {
                            er.DatiErrati.Add(new DatoErrato(
                                Regex.Replace(item.DatoErrato.Replace('Ã', 'à'), @"\s+", " "), item.Value));
                        }
                    }

                    // CodiceErrore stays null when the record has no error code.
                    var codiceErrore = el.chiave.FirstOrDefault(item => item.valore == "Cod. Errore")?.Value;
                    if (codiceErrore != null)
                    {
                        er.CodiceErrore = codiceErrore;
                    }

                    // lista errore per caso Forzatura Mensilità
                    var chiaveLA = false;
                    // The keys are read in order: those before a marker go to ChiaveValore, those
                    // after BRMP go to MeseRiferimento until BRCIG, and those after BRCIG go to
                    // CIGPregressa. The markers themselves are not stored, and a repeated marker
                    // replaces its dictionary, dropping what was already collected.
                    var chiaveLC = false;
                    // Leaving the error code out of the dictionaries keeps records that differ
                    // only by code in one group.
                    foreach (var item in el.chiave.Where(c => c.valore != "Cod. Errore"))
                    {
                        if (item.valore == "BRMP")
                        {
                            chiaveLA = true;
                            chiaveLC = false;
                            em.MeseRiferimento = new Dictionary<string, string>();
                        }
                        else if (item.valore == "BRCIG")
                        {
                            chiaveLA = false;
                            chiaveLC = true;
                            em.CIGPregressa = new Dictionary<string, string>();
                        }
                        else
                        {
                            // Only the first 'F' of a key that starts with "CF" is lowercased:
                            // Split("F", 2) on "CFAzienda" gives "C" and "Azienda", which makes
                            // "CfAzienda". The new name is written back into the input record's
                            // key.
                            if (item.valore.IndexOf("CF") == 0)
                            {
                                var item_split = item.valore.Split("F", 2);
                                item.valore = item_split[0] + "f" + item_split[1];
                            }

                            if (item.valore == "Stringa CA")
                            {
                                item.valore = "CA";
                            }

                            // Dictionary.Add throws on a duplicate key name, and the outer catch
                            // then makes the whole mapping return null.
                            if (!chiaveLA && !chiaveLC)
                            {
                                // aggiunta a dizionario padre
                                em.ChiaveValore.Add(item.valore, item.Value);
                            }
                            else
                            {
                                if (chiaveLA)
                                {
                                    em.MeseRiferimento.Add(item.valore, item.Value);
                                }
                                else if (chiaveLC)
                                {
                                    em.CIGPregressa.Add(item.valore, item.Value);
                                }
                            }
                        }
                    }

                    em.ListaErrori.Add(er);
                    // Two dictionaries are treated as equal when their counts match and every pair
                    // of the existing one is in the new one; for example, {Matricola:5} and
                    // {Matricola:5} match, but {Matricola:5} and {Matricola:6} do not.
                    // TipoDenuncia and the typed fields are not compared directly.
                    var rs = model.Find(x =>
                        x.Gravita == em.Gravita &&
                        x.ChiaveValore.Count == em.ChiaveValore.Count &&
                        x.ChiaveValore.All(y => em.ChiaveValore.ContainsKey(y.Key) && em.ChiaveValore[y.Key] == y.Value) &&
                        (
                            (x.MeseRiferimento == null && em.MeseRiferimento == null) ||
                            (x.MeseRiferimento != null &&
                             em.MeseRiferimento != null &&
                             x.MeseRiferimento.Count == em.MeseRiferimento.Count &&
                             x.MeseRiferimento.All(y => em.MeseRiferimento.ContainsKey(y.Key) &&
                                                        em.MeseRiferimento[y.Key] == y.Value))
                        ) &&
                        (
                            (x.CIGPregressa == null && em.CIGPregressa == null) ||
                            (x.CIGPregressa != null && em.CIGPregressa != null &&
                             x.CIGPregressa.Count == em.CIGPregressa.Count &&
                             x.CIGPregressa.All(y =>
                                 em.CIGPregressa.ContainsKey(y.Key) && em.CIGPregressa[y.Key] == y.Value))
                        ));
                    if (rs is null)
                    {
                        model.Add(em);
                    }
                    else
                    {
                        // The errors of matching records are appended in arrival order, and
                        // duplicates are kept.
                        rs.ListaErrori = rs.ListaErrori
                            .Concat(em.ListaErrori)
                            .ToList();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Root.Logger.ScriviLogErrore("Errore durante la mappatura dei dati", ex);
            // Callers get null, not a partial list, whenever any record fails to map.
            model = null;
        }

        return model!;
    }

    #endregion
}

/// <summary>
/// Two instances are equal when both Nome and Valore match under ordinal comparison, and the hash
/// is built from the same two fields.
/// </summary>
public class DatoErrato : IEquatable<DatoErrato>
{
    public string Nome { get; set; }
    public string Valore { get; set; }

    public DatoErrato()
    {
    }

    public DatoErrato(string nome, string valore)
    {
        Nome = nome;
        Valore = valore;
    }

    public bool Equals(DatoErrato other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return string.Equals(Nome, other.Nome) && string.Equals(Valore, other.Valore);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((DatoErrato)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return ((Nome != null ? Nome.GetHashCode() : 0) * 397) ^ (Valore != null ? Valore.GetHashCode() : 0);
        }
    }
}

/// <summary>
/// One mapped record's error: context, cleaned message, optional code and cleaned argument values.
/// </summary>
public class Errore
{
    public string Contesto { get; set; }
    public string Messaggio { get; set; }
    public string CodiceErrore { get; set; }
    public List<DatoErrato> DatiErrati { get; set; } = new List<DatoErrato>();
}
