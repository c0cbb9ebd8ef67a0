/*
 * Holds one error row returned by the ControlliEstesi_DLL.WS_CC service as a flat model of strings
 * plus the numeric row id. The static mapper copies each CCRigaErrore field one to one with no
 * checks or conversion. The _DICH fields become CFAzienda and PRGAzienda, and the _APP fields
 * become the EnteApp pair.
 */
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
        /// Reads err without a null check, so a null err throws NullReferenceException on the first
        /// property read.
        /// </summary>
        public static CCPosPaErrorModel MapCCPosPaErrorModel(ControlliEstesi_DLL.WS_CC.CCRigaErrore err)
        {
            return new CCPosPaErrorModel()
            {
                Anno = err.Anno,
                CFAzienda = err.CFAzienda_DICH,
                CFAziendaEnteApp = err.CFAzienda_APP,
                DataFine = err.DataFine,
                DataInizio = err.DataInizio,
                IdRiga = err.IdRiga,
                Mese = err.Mese,
                MotivoErrore = err.MotivoErrore,
                PRGAzienda = err.PRGAZIENDA_DICH,
                PRGAziendaEnteApp = err.PRGAZIENDA_APP
            };
        }
    }
}
