/*
 * Input for the OUT schema validation, pairing an XmlInput string with XSDFile.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common.Log;
using System.Xml.Schema;

namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class ValidazioneSchemaOUTInput
    {
        public string XmlInput { get; }
        public string XSDFile { get; }
    }
}
