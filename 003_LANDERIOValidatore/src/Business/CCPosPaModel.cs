/*
 * Flattens the check service's company records and their ente/sede records into one row type,
 * whose TipoCC tells which kind of check the row belongs to. MapCCPosPaModel handles a company
 * (o_azienda). MapCCPosPaEnteSedeModel handles one ente/sede record and takes the company's fiscal
 * code, month and progressive from its caller. The response mapper calls the first for each
 * company and then the second for each of that company's ente/sede records, so child rows follow
 * their parent in the list.
 */
using System;
using LANDERIO.Validatore.Entities;
using ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Validatore.Business
{
    [Serializable]
    public class CCPosPaModel
    {
        public long Id { get; set; }
        public string CFAzienda { get; set; }
        public string AnnoMeseDenuncia { get; set; }
        public string PRGAzienda { get; set; }
        public string CFAziendaEnteApp { get; set; }
        public string PRGAziendaEnteApp { get; set; }
        public string CFAziendaSedeSrv{ get; set; }
        public string PRGAziendaSedeSrv { get; set; }
        /// <summary>
        /// Set by each mapper: AziendaIstituto for a company record and EnteSede for an ente/sede
        /// record. CCPosPaResponseModel also sets AziendaAzienda for rows it rebuilds from errors.
        /// </summary>
        public TipiCC TipoCC { get; set; }
        
        public string DataSistema { get; set; }
        public string TipoEnte { get; set; }
        public string NatGiur { get; set; }
        public string DescNaturaGiuridica { get; set; }
        public string Classificazione { get; set; }
        public string DescClassificazione { get; set; }
        /// <summary>
        /// Holds the result of Merge() on the source's check list, or an empty string when that
        /// list is null. Rows rebuilt from errors leave it null instead.
        /// </summary>
        public string Controlli { get; set; }

        /// <summary>
        /// Only the company fields are filled; the four ente/sede CF and PRG properties stay null,
        /// which tells these rows apart from EnteSede rows.
        /// </summary>
        public static CCPosPaModel MapCCPosPaModel(o_azienda az)
        {
            CCPosPaModel ccPosPa = new CCPosPaModel
            {
                TipoCC = TipiCC.AziendaIstituto,
                AnnoMeseDenuncia = az.AnnoMeseDenuncia,
                CFAzienda = az.CFAzienda,
                PRGAzienda = az.PRGAZIENDA,
                DataSistema = az.DataSistema,
                TipoEnte = az.TipoEnte,
                NatGiur = az.NatGiur,
                DescNaturaGiuridica = az.DescNaturaGiuridica,
                Classificazione = az.Classificazione,
                DescClassificazione = az.DescClassificazione,
                Controlli = az.Controlli != null ? az.Controlli.Merge() : ""
            };
            return ccPosPa;
        }

        /// <summary>
        /// The first three parameters come from the parent company, so each ente/sede row carries
        /// its company's key next to its own appartenenza and sede servizio CF and PRG.
        /// </summary>
        public static CCPosPaModel MapCCPosPaEnteSedeModel(string CFAzienda, string annoMeseDenuncia, string PRGAzienda, o_ente_sede en)
        {
            CCPosPaModel ccPosPa = new CCPosPaModel
            {
                TipoCC = TipiCC.EnteSede,
                AnnoMeseDenuncia = annoMeseDenuncia,
                CFAzienda = CFAzienda,
                PRGAzienda = PRGAzienda,
                CFAziendaEnteApp = en.CFEnteApp,
                PRGAziendaEnteApp = en.PRGEnteApp,
                CFAziendaSedeSrv = en.CFSedeSrv,
                PRGAziendaSedeSrv = en.PRGSedeSrv,
                DataSistema = en.DataSistema,
                TipoEnte = en.TipoEnte,
                NatGiur = en.NatGiur,
                DescNaturaGiuridica = en.DescNaturaGiuridica,
                Classificazione = en.Classificazione,
                DescClassificazione = en.DescClassificazione,
                Controlli = en.Controlli != null ? en.Controlli.Merge() : ""
            };
            return ccPosPa;
        }
    }
}
