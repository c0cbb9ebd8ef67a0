/*
 * Result of the IN schema validation: a CheckTctlOrNormalizzaFile string plus the ValidazioneModel
 * list in EsitoValidazione.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class ValidazioneSchemaINOutput
    {
        public string CheckTctlOrNormalizzaFile { get; }
        public List<ValidazioneModel> EsitoValidazione { get; }
    }
}
