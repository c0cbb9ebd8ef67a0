/*
 * Pairs an OS and a version string with a validity flag and an installer URL string.
 */
namespace LANDERIO.Validatore.Business
{
    public class VersioneSoftwareModel
    {
        public string OS { set; get; }
        public string Versione { set; get; }
        public bool VersioneValida { set; get; }
        public string UrlInstaller { set; get; }
    }
}
