/*
 * Schema validation result; ValidazioneSchemaIN treats a null EsitoValidazione as no result.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class ValidazioneSchemaINOutput
    {
        public string CheckTctlOrNormalizzaFile { get; internal set; }

        public List<ValidazioneModel> EsitoValidazione { get; internal set; }
    }
}
