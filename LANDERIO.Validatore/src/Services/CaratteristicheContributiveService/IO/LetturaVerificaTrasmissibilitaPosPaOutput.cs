/*
 * Transmissibility-check result: an outcome string plus an array of error rows, typed from
 * ControlliEstesi_DLL.WS_CC.
 */
using ControlliEstesi_DLL.WS_CC;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaVerificaTrasmissibilitaPosPaOutput
    {
        public string Esito { get; set; }
        public EsitoVerificaAnagraficaExLANNOVANRigaErrore[] RigaErrore { get; set; }
    }
}
