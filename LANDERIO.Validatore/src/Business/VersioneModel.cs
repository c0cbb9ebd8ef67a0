/*
 * Plain holder of three version strings, with no logic or validation.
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
