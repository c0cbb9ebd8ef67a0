/*
 * Schema validation result holding EsitoValidazione entries and a nullable
 * CheckTctlOrNormalizzaFile string, both null until set.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class ValidazioneSchemaOUTOutput {
        public string? CheckTctlOrNormalizzaFile { get; internal set; }
        public List<ValidazioneModel> EsitoValidazione { get; internal set; }
    }
}
