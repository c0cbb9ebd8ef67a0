/*
 * Carries the transformed TCTL XML and the XSD schema used to validate it. Both must be non-blank;
 * otherwise the constructor throws ArgumentOutOfRangeException with the parameter name, checking
 * the XML first.
 */
using System;

namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class ValidazioneSchemaINInput
    {
        public string XmlInput_TCTL { get; internal set; }

        public string XSDFile { get; internal set; }

        public ValidazioneSchemaINInput(string xmlInput_TCTL, string xsdFile)
        {
            if (string.IsNullOrWhiteSpace(xmlInput_TCTL))
            {
                throw new ArgumentOutOfRangeException(nameof(xmlInput_TCTL));
            }
            if (string.IsNullOrWhiteSpace(xsdFile))
            {
                throw new ArgumentOutOfRangeException(nameof(xsdFile));
            }
            XmlInput_TCTL = xmlInput_TCTL;
            XSDFile = xsdFile;
        }
        
    }
}
