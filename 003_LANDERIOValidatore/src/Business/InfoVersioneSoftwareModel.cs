/*
 * Software version, operating system, check-software version and update date, all as plain
 * strings.
 */
namespace LANDERIO.Validatore.Business
{
    public class InfoVersioneSoftwareModel
    {
        public string Versione { get; set; }
        public string SistemaOperativo { get; set; }
        public string VersioneControlliSoftware { get; set; }
        public string DataAggiornamento { get; set; }
    }
}
