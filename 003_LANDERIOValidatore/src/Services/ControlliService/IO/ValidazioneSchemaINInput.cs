/*
 * Input for the IN schema validation: the XmlInput_TCTL string and the XSDFile.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class ValidazioneSchemaINInput
    {
        public string XmlInput_TCTL { get; }
        public string XSDFile { get; }
    }
}
