/*
 * Holds the XML input and XSD file for schema validation; either one blank throws
 * ArgumentOutOfRangeException naming the parameter, and the internal setters keep the values fixed
 * outside this assembly.
 */
using System;

namespace LANDERIO.Validatore.Services.RicevutaService.IO {
    public class ValidazioneSchemaOUTInput {
        public string XmlInput { get; internal set; }
        public string XSDFile { get; internal set; }

        public ValidazioneSchemaOUTInput(
            string xmlInput,
            string xsdFile
        ) {
            if (string.IsNullOrWhiteSpace(xmlInput)) throw new ArgumentOutOfRangeException("xmlInput");
            if (string.IsNullOrWhiteSpace(xsdFile)) throw new ArgumentOutOfRangeException("xsdFile");


            this.XmlInput = xmlInput;
            this.XSDFile = xsdFile;
        }
    }
}
