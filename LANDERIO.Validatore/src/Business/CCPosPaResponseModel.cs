/*
 * Converts a CCPubblicoResponse from the service into a list of CCPosPaModel rows, a list of
 * mapped error rows and a boolean outcome.
 */
using System.Collections.Generic;
using System.Linq;


namespace LANDERIO.Validatore.Business
{
    public class CCPosPaResponseModel
    {
        public List<CCPosPaModel> CCPosPa { get; set; }
        public List<CCPosPaErrorModel> Errori { get; set; }
        public bool Esito { get; set; }

        public CCPosPaResponseModel()
        {
            CCPosPa = new List<CCPosPaModel>();
            Errori = new List<CCPosPaErrorModel>();
        }

        /// <summary>
        /// For each company in DataList, adds the company's own row and then one row per
        /// enteAppSedeSrv item, so a company with two items gives three consecutive rows. Esito is
        /// true for any value other than "1", null included. Errori and DataList must be non-null,
        /// or the Select and foreach throw.
        /// </summary>
        public static CCPosPaResponseModel MapCCPosPaResponseModel(ControlliEstesi_DLL.WS_CC.CCPubblicoResponse res)
        {
            var model = new CCPosPaResponseModel()
            {
                CCPosPa = new List<CCPosPaModel>(),
                Errori = res.Errori.Select(e => CCPosPaErrorModel.MapCCPosPaErrorModel(e)).ToList(),
                Esito = res.Esito != "1",
            };

            foreach (ControlliEstesi_DLL.WS_CC.o_azienda az in res.DataList)
            {
                model.CCPosPa.Add(CCPosPaModel.MapCCPosPaModel(az));
                model.CCPosPa.AddRange(az.enteAppSedeSrv.Select(item => CCPosPaModel.MapCCPosPaEnteSedeModel(az.codFiscEnteDich, az.annoMeseDenuncia, az.codLannovanEnteDich, item)));
            }

            return model;
        }
    }
}
