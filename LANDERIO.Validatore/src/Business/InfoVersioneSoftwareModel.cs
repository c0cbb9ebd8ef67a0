/*
 * Plain property bag for software version details; every value, including DataAggiornamento, is a
 * string, so no date parsing happens here.
 */
namespace LANDERIO.Validatore.Business
{
// -------------------------------------
// INFORMAZIONI VERSIONI 
// -------------------------------------
public class InfoVersioneSoftwareModel
    {
        public string Versione { get; set; }
        public string SistemaOperativo { get; set; }
        public string VersioneControlliSoftware { get; set; }
        public string DataAggiornamento { get; set; }
    }
}
