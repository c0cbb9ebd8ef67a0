/*
 * Response shapes for the controls endpoints: the schema validation results, the semantic error
 * list with an outcome flag, and an exported error file with its name and type.
 */
using LANDERIO.Validatore.Business;
using System.Collections.Generic;

namespace LANDERIO.Validatore.WebApi.Model
{
    public class ValidazioneSchemaResponse : ResponseBase
    {
        public List<ValidazioneModel> ListaValidazioni { get; set; }
    }

    public class ErroriSemanticiResponse : ResponseBase
    {
        public List<ErroriControlliViewModel> ListaErrori { get; set; }
        public bool OperazioneEseguita { get; set; }
    }

    public class EsportazioneFileErroriResponse : ResponseBase
    {
        /// <summary>
        /// File content as bytes, which the Newtonsoft serializer writes as base64.
        /// </summary>
        public byte[] File { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
    }
}
