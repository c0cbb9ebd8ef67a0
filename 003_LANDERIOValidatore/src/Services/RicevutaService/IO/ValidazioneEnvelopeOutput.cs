/*
 * Result of the envelope validation, shaped like ValidazioneSchemaINOutput:
 * CheckTctlOrNormalizzaFile plus an EsitoValidazione list.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class ValidazioneEnvelopeOutput
    {
        public string CheckTctlOrNormalizzaFile { get; }
        public List<ValidazioneModel> EsitoValidazione { get; }

    }
}
