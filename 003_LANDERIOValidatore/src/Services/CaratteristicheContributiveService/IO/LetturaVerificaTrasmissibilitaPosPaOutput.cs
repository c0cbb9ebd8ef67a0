/*
 * Returns a string Esito and the error rows typed by the WS_CC service reference; both are
 * settable and nullable.
 */
using ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaVerificaTrasmissibilitaPosPaOutput
    {
        public string? Esito {  get; set; }
        public EsitoVerificaAnagraficaExLANNOVANRigaErrore[]? RigaErrore { get; set; }
        
    }
}
