/*
 * Groups extended-check errors from the flex service by worker and declaration. Map keeps only
 * errors with a severity value above 2 and a non-empty info3. It merges errors that share CF
 * lavoratore, tipo contribuzione, qualifica, CF azienda and month into one row that collects their
 * codes and keeps the lowest severity. Equals and GetHashCode use the same five keys, so grouping
 * and equality agree. GetTipoDenuncia turns the presentation text into a TipoDenuncia.
 */
using ControlliEstesi_DLL.WS_FLEX;
using LANDERIO.Validatore.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDERIO.Validatore.Business
{
    public class ErroriControlliModel : IEquatable<ErroriControlliModel>
    {
        public int Gravita { get; set; }
        public TipoDenuncia TipoDenuncia { get; set; }
        public string CFAzienda { get; set; }
        public string AnnoMeseDenuncia { get; set; }
        public string Matricola { get; set; }
        public string CFLavoratore { get; set; }
        public string Qualifica { get; set; }
        public string TipoContribuzione { get; set; }
        public string CIDA { get; set; }
        public string CIDASomministrata { get; set; }
        public string TipoManodopera { get; set; }
        public List<string> CodErrore { get; set; }

        /// <summary>
        /// A null array throws ArgumentNullException; an empty one gives an empty list. Groups come
        /// out in the order of their first error.
        /// </summary>
        public static List<ErroriControlliModel> Map(ElaborazioneErrore[] err)
        {
            if (err == null)
            {
                throw new ArgumentNullException("err");
            }
            List<ErroriControlliModel> erroriControlli = new List<ErroriControlliModel>();
            for (int i = 0; i < err.Length; i++)
            {
                string gravità = err[i].gravità;
                // A null or empty severity becomes 1000 and so passes the filter below. For
                // example, "1" and "2" are dropped and "3" is kept. Non-numeric text makes
                // Convert.ToInt32 throw.
                int valoreGravità = string.IsNullOrEmpty(gravità) ? 1000 : Convert.ToInt32(gravità);
                if (valoreGravità > 2)
                {
                    // An error with no info3 is skipped whatever its severity.
                    if (string.IsNullOrEmpty(err[i].info3))
                    {
                        continue;
                    }
                    // The lookup runs over the groups built so far. Matricola, CIDA,
                    // TipoManodopera and the other extra fields come only from the first error of
                    // each group.
                    ErroriControlliModel item = erroriControlli.Find((ErroriControlliModel p) => p.CFLavoratore == err[i].cfLavoratore && p.TipoContribuzione == err[i].tipoContribuzione && p.Qualifica == err[i].qualifica && p.CFAzienda == err[i].cfAzienda && p.AnnoMeseDenuncia == err[i].annoMeseDenuncia);
                    if (item == null)
                    {
                        item = new ErroriControlliModel
                        {
                            Gravita = valoreGravità,
                            TipoDenuncia = GetTipoDenuncia(err[i].presentazione),
                            CFAzienda = err[i].cfAzienda,
                            AnnoMeseDenuncia = err[i].annoMeseDenuncia,
                            Matricola = err[i].info5,
                            CFLavoratore = err[i].cfLavoratore,
                            TipoContribuzione = err[i].tipoContribuzione,
                            Qualifica = err[i].qualifica,
                            CIDA = err[i].cida,
                            CIDASomministrata = err[i].cidaSomministrata,
                            TipoManodopera = err[i].tipoManodopera,
                            CodErrore = new List<string> { err[i].errore }
                        };
                        erroriControlli.Add(item);
                    }
                    else
                    {
                        // Codes are appended as they come, duplicates included. Severity only goes
                        // down: a group at 5 that meets a 3 becomes 3, and a later 1000 never
                        // replaces a smaller value.
                        item.CodErrore.Add(err[i].errore);
                        if (valoreGravità < item.Gravita)
                        {
                            item.Gravita = valoreGravità;
                        }
                    }
                }
            }
            return erroriControlli;
        }

        public bool Equals(ErroriControlliModel other)
        {
            return other != null && CFAzienda == other.CFAzienda && AnnoMeseDenuncia == other.AnnoMeseDenuncia && CFLavoratore == other.CFLavoratore && TipoContribuzione == other.TipoContribuzione && Qualifica == other.Qualifica;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ErroriControlliModel);
        }

        public override int GetHashCode()
        {
            // Equal objects concatenate to the same string, so they hash alike. Different splits
            // such as "AB"+"C" and "A"+"BC" share a hash, but Equals still separates them.
            return (CFAzienda + AnnoMeseDenuncia + CFLavoratore + TipoContribuzione + Qualifica).GetHashCode();
        }

        /// <summary>
        /// Checks run in order and all are exact matches except "Pos Contributiva", which matches
        /// anywhere in the text. Any other text falls back to UniEmens; a null contesto throws
        /// NullReferenceException.
        /// </summary>
        public static TipoDenuncia GetTipoDenuncia(string contesto)
        {
            if (contesto.Equals("UniEMens"))
            {
                return TipoDenuncia.UniEmens;
            }
            if (contesto.Equals("Lav Aut Occ"))
            {
                return TipoDenuncia.LavAutOcc;
            }
            if (contesto.Equals("Lav Aut Occ BIS"))
            {
                return TipoDenuncia.LavAutOccBis;
            }
            if (contesto.Contains("Pos Contributiva"))
            {
                return TipoDenuncia.PosContributiva;
            }
            if (contesto.Equals("Pos Agricola Operai"))
            {
                return TipoDenuncia.PosAgri;
            }
            return TipoDenuncia.UniEmens;
        }
    }
}
