/*
 * Turns raw validation error records into grouped entries, one for each distinct combination of
 * gravity, declaration type and identifying keys. Each record's key list supplies the identifying
 * fields by name. Records that compare equal under Equals are merged, and their error codes are
 * pooled without repeats. Equals and GetHashCode cover the same fields and leave out CodErrore, so
 * records that differ only by error code end up in the same group. Any failure during mapping is
 * logged and gives null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDERIO.Validatore.Business;

/// <summary>
/// Equality and hashing deliberately leave out CodErrore so it can accumulate across merged
/// records.
/// </summary>
public class ErroriControlliModel : IEquatable<ErroriControlliModel>
{
    #region Gravità

    public int Gravita { get; set; }

    #endregion

    #region Denuncia

    public TipoDenuncia TipoDenuncia { get; set; }
    public string? CFAzienda { get; set; }
    public string? AnnoMeseDenuncia { get; set; }

    #endregion

    #region Dipendenti 

    public string? Matricola { get; set; }
    public string? CFLavoratore { get; set; }
    public string? Qualifica { get; set; }
    public string? TipoContribuzione { get; set; }
    public string? CIDA { get; set; }
    public string? CIDASomministrata { get; set; }
    public string? TipoManodopera { get; set; }

    #endregion

    #region CodErrore

    /// <summary>
    /// Holds the distinct error codes of every record merged into this entry, in order of first
    /// appearance.
    /// </summary>
    public List<string> CodErrore { get; set; } = new List<string>();

    #endregion

    #region metodi di mapping, comparazione e calcolo hash per merge con model ottimizzato

    /// <summary>
    /// If err is null, the foreach throws, and the catch below returns null after logging.
    /// </summary>
    public static List<ErroriControlliModel> Map(ElaborazioneErrore[]? err)
    {
        var model = new List<ErroriControlliModel>();

        try
        {
            foreach (var el in err)
            {
                // Each field takes the Value of the first key whose valore equals the given name;
                // a name missing from the record leaves the field null.
                var em = new ErroriControlliModel
                {
                    Gravita = el.gravita,
                    Matricola = el.chiave.FirstOrDefault(item => item.valore == "Matricola")?.Value,
                    Qualifica = el.chiave.FirstOrDefault(item => item.valore == "Qualifica")?.Value,
                    TipoContribuzione = el.chiave.FirstOrDefault(item => item.valore == "TipoContribuzione")?.Value,
                    TipoDenuncia = GetTipoDenuncia(el.contesto),
                    TipoManodopera = el.chiave.FirstOrDefault(item => item.valore == "TipoManodopera")?.Value,
                    AnnoMeseDenuncia = el.chiave.FirstOrDefault(item => item.valore == "AnnoMeseDenuncia")?.Value,
                    CFAzienda = el.chiave.FirstOrDefault(item => item.valore == "CFAzienda")?.Value,
                    CFLavoratore = el.chiave.FirstOrDefault(item => item.valore == "CFLavoratore")?.Value,
                    CIDA = el.chiave.FirstOrDefault(item => item.valore == "CIDA")?.Value,
                    CIDASomministrata = el.chiave.FirstOrDefault(item => item.valore == "CIDASomministrata")?.Value,
                };

                // The error code is kept out of the identity fields so that it can be merged
                // rather than split groups.
                var codErr = el.chiave.FirstOrDefault(item => item.valore == "Cod. Errore")?.Value;
                if (codErr != null)
                {
                    em.CodErrore.Add(codErr);
                }

                // Contains and Find both scan the list with Equals; for example, two records for
                // the same worker with codes "A" and "B" become one entry holding ["A","B"], and a
                // third record with "A" leaves it unchanged because of Distinct.
                if (!model.Contains(em))
                {
                    model.Add(em);
                }
                else
                {
                    var rs = model.Find(em.Equals);
                    rs.CodErrore =
                        rs.CodErrore
                            .Concat(em.CodErrore)
                            .Distinct()
                            .ToList();
                }
            }
        }
        catch (Exception ex)
        {
            // A failure discards the partial list rather than returning it.
            model = null;
            Root.Logger.ScriviLogErrore("Errore durante la mappatura dei dati", ex);
        }

        return model;
    }


    /// <summary>
    /// Compares every identity field with ordinal string equality, where two nulls are equal;
    /// gravity and declaration type must also match.
    /// </summary>
    public bool Equals(ErroriControlliModel other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return Gravita.Equals(other.Gravita) && TipoDenuncia == other.TipoDenuncia &&
               string.Equals(CFAzienda, other.CFAzienda) &&
               string.Equals(AnnoMeseDenuncia, other.AnnoMeseDenuncia) && string.Equals(Matricola, other.Matricola) &&
               string.Equals(CFLavoratore, other.CFLavoratore) && string.Equals(Qualifica, other.Qualifica) &&
               string.Equals(TipoContribuzione, other.TipoContribuzione) && string.Equals(CIDA, other.CIDA) &&
               string.Equals(CIDASomministrata, other.CIDASomministrata) &&
               string.Equals(TipoManodopera, other.TipoManodopera);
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

        return Equals((ErroriControlliModel)obj);
    }

    /// <summary>
    /// Combines the same fields as Equals using multiply-by-397 and XOR, with overflow allowed to
    /// wrap; any field added to Equals must be added here too.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = Gravita.GetHashCode();
            hashCode = (hashCode * 397) ^ (int)TipoDenuncia;
            hashCode = (hashCode * 397) ^ (CFAzienda != null ? CFAzienda.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (AnnoMeseDenuncia != null ? AnnoMeseDenuncia.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Matricola != null ? Matricola.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (CFLavoratore != null ? CFLavoratore.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (Qualifica != null ? Qualifica.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (TipoContribuzione != null ? TipoContribuzione.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (CIDA != null ? CIDA.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (CIDASomministrata != null ? CIDASomministrata.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (TipoManodopera != null ? TipoManodopera.GetHashCode() : 0);
            return hashCode;
        }
    }

    /// <summary>
    /// Order matters: the substring tests run before the exact matches.
    /// "PosAgri/DenunciaAgriIndividuale/DatiAgriRetribuzione" contains neither substring, so it
    /// reaches its exact case, while "PosAgri/DenunciaAgriIndividuale" falls to NonForzabile. A
    /// null contesto throws.
    /// </summary>
    public static TipoDenuncia GetTipoDenuncia(string contesto)
    {
        if (contesto.Contains("DenunciaAziendale"))
            return TipoDenuncia.PosContributivaAziendale;
        if (contesto.Contains("DenunciaIndividuale"))
            return TipoDenuncia.PosContributivaIndividuale;
        if (contesto == "PosAgri")
            return TipoDenuncia.PosAgri;
        if (contesto == "PosAgri/DenunciaAgriIndividuale/DatiAgriRetribuzione")
            return TipoDenuncia.PosAgriDatiRetribuzione;
        else
            return TipoDenuncia.NonForzabile;
    }

    #endregion
}
