/*
 * Groups an XML input string with algorithm key and IV byte arrays.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class DecodificaRicevutaInput
    {
        public string XmlInput { get; set; }
        public byte[] AlgorithmKey { get; set; }
        public byte[] AlgorithmIV { get; set; }
    }
}
