/*
 * Version-check result: a version string, a validity flag and an installer URL. The parameterless
 * constructor leaves the defaults of null and false. The other constructor copies the three fields
 * from a VersioneSoftwareModel and throws NullReferenceException if it is null.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class VerificaVersioneSoftwareOutput
    {
        public string Versione { get; set; }
        public bool VersioneValida { get; set; }
        public string UrlInstaller { get; set; }

        public VerificaVersioneSoftwareOutput()
        {

        }

        public VerificaVersioneSoftwareOutput(VersioneSoftwareModel model)
        {
            Versione = model.Versione;
            VersioneValida = model.VersioneValida;
            UrlInstaller = model.UrlInstaller;
        }
    }
}
