/*
 * Builds the detailed view of extended-check errors. Unlike the base Map, this one makes one row
 * per error, with no grouping and no severity filter, and skips only errors lacking info3. Each
 * row carries a single Errore with code, description, context and the name/value pairs
 * GetDatiErrato parses from the message, plus the company name from info3. This static Map hides
 * the base one of the same signature, so which one runs depends on the class named in the call.
 */
using ControlliEstesi_DLL.WS_FLEX;
using LANDERIO.Validatore.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDERIO.Validatore.Business
{
    public class ErroriControlliViewModel : ErroriControlliModel
    {
        public List<Errore> ListaErrori { get; set; }
        public string RagSocAzienda { get; set; }
        public string CSC { get; set; }
        public string StringaCA { get; set; }
        /// <summary>
        /// Map leaves these dictionaries null, along with CSC and StringaCA.
        /// </summary>
        public Dictionary<string, string> ChiaveValore { get; set; }
        public Dictionary<string, string> MeseRiferimento { get; set; }
        public Dictionary<string, string> CIGPregressa { get; set; }

        public static List<ErroriControlliViewModel> Map(ElaborazioneErrore[] err)
        {
            if (err == null)
            {
                throw new ArgumentNullException("err");
            }
            List<ErroriControlliViewModel> erroriControlli = new List<ErroriControlliViewModel>();
            for (int i = 0; i < err.Length; i++)
            {
                string codErrore = err[i].errore;
                string contesto = err[i].presentazione;
                // This is the only filter: an error passes whatever its severity as long as info3
                // is present.
                if (string.IsNullOrEmpty(err[i].info3))
                {
                    continue;
                }
                Errore errore = new Errore
                {
                    Contesto = contesto,
                    CodiceErrore = codErrore,
                    Messaggio = err[i].descErrore,
                    DatiErrati = new List<DatoErrato>()
                };
                foreach (KeyValuePair<string, string> item in GetDatiErrato(err[i]))
                {
                    errore.DatiErrati.Add(new DatoErrato
                    {
                        Nome = item.Key,
                        Valore = item.Value
                    });
                }
                ErroriControlliViewModel item2 = new ErroriControlliViewModel
                {
                    Gravita = ((err[i].gravità == null) ? 1000 : Convert.ToInt32(err[i].gravità)),
                    TipoDenuncia = GetTipoDenuncia(err[i].presentazione),
                    CFAzienda = err[i].cfAzienda,
                    AnnoMeseDenuncia = err[i].annoMeseDenuncia,
                    Matricola = err[i].info5,
                    CFLavoratore = err[i].cfLavoratore,
                    Qualifica = err[i].qualifica,
                    TipoManodopera = err[i].tipoManodopera,
                    CIDA = err[i].cida,
                    CIDASomministrata = err[i].cidaSomministrata,
                    CodErrore = new List<string>(),
                    RagSocAzienda = err[i].info3,
                    ListaErrori = new List<Errore> { errore }
                };
                erroriControlli.Add(item2);
            }
            return erroriControlli;
        }

        /// <summary>
        /// Treats '{', '}' and '|' alike as separators, splits each piece on '=' and keeps pieces
        /// with a non-blank name. For example, "{A=1}{B=x=y}" gives A:"1" and B:"xy", because the
        /// parts after the first '=' are joined with the '=' signs dropped. Pieces without '=' are
        /// ignored, a later duplicate name overwrites an earlier one, and a blank message gives an
        /// empty dictionary.
        /// </summary>
        private static Dictionary<string, string> GetDatiErrato(ElaborazioneErrore elab)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(elab.messaggio))
            {
                string text = elab.messaggio.Replace("{", "|").Replace("}", "|");
                string text2 = text;
                string[] array = text2.Split('|');
                foreach (string text3 in array)
                {
                    if (!string.IsNullOrWhiteSpace(text3))
                    {
                        string[] array2 = text3.Split('=');
                        if (array2.Length > 1 && !string.IsNullOrWhiteSpace(array2[0]))
                        {
                            result[array2[0]] = (array2.Length ==  2) ? array2[1] : string.Concat(array2.Skip(1));
                        }
                    }
                }
            }
            return result;
        }
    }
}
