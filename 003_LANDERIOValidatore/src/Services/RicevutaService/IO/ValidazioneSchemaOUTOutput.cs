/*
 * Result of the OUT schema validation, with the same shape as the IN and envelope outputs:
 * CheckTctlOrNormalizzaFile plus an EsitoValidazione list.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;
using System.Xml.Schema;


namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class ValidazioneSchemaOUTOutput
    {
        public string CheckTctlOrNormalizzaFile { get; }
        public List<ValidazioneModel> EsitoValidazione { get; }
    }
}
