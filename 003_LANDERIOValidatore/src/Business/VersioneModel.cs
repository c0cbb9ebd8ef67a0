/*
 * Holds three version strings, VersCtrl, VersProt and VersSFTW, with no parsing.
 */
namespace LANDERIO.Validatore.Business
{
    public class VersioneModel
    {
        public string VersCtrl { get; set; }

        public string VersProt { get; set; }

        public string VersSFTW { get; set; }
    }
}
