/*
 * Copies one anomaly row (CCRigaErrore) returned by the check service into a plain model, field by
 * field, with no conversion. CCPosPaResponseModel builds one of these for each entry of the
 * response's anomalie array and collects them in its Errori list.
 */
using LANDERIO.Validatore.Entities;
using ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Validatore.Business
{
    public class CCPosPaErrorModel
    {
        public string Anno { get; set; }
        public string CFAzienda { get; set; }
        public string CFAziendaEnteApp { get; set; }
        public string DataFine { get; set; }
        public string DataInizio { get; set; }
        public int IdRiga { get; set; }
        public string Mese { get; set; }
        public string MotivoErrore { get; set; }
        public string PRGAzienda { get; set; }
        public string PRGAziendaEnteApp { get; set; }

        /// <summary>
        /// A null err throws NullReferenceException on the first field read. Each string field
        /// keeps whatever the service sent, null included.
        /// </summary>
        public static CCPosPaErrorModel MapCCPosPaErrorModel(CCRigaErrore err)
        {
            CCPosPaErrorModel cc = new CCPosPaErrorModel
            {
                Anno = err.anno,
                CFAzienda = err.cfAzienda,
                CFAziendaEnteApp = err.cfAziendaEnteApp,
                DataFine = err.dataFine,
                DataInizio = err.dataInizio,
                IdRiga = err.idRiga,
                Mese = err.mese,
                MotivoErrore = err.motivoErrore,
                PRGAzienda = err.prgAzienda,
                PRGAziendaEnteApp = err.prgAziendaEnteApp
            };
            return cc;
        }
        
     }
}
