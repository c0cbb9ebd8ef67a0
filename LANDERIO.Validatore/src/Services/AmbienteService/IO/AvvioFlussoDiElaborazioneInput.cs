/*
 * Carries the base application path, password, a clean-up flag and the target OS for starting a
 * processing flow; only OS can be changed after construction.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class AvvioFlussoDiElaborazioneInput
    {
        public string PercorsoApplicazioneBase { get; }
        public string Password { get; }
        public bool IgnoraPuliziaElaborazioniPrecedenti { get; }
        public VersioneOS? OS { get; set; }

        /// <summary>
        /// The createFolder argument is stored as IgnoraPuliziaElaborazioniPrecedenti, so pass the
        /// value meant for that property. OS is nullable, but the constructor takes a non-nullable
        /// VersioneOS, so it starts out with a value.
        /// </summary>
        public AvvioFlussoDiElaborazioneInput(string percorsoApplicazioneBase, string password, bool createFolder, VersioneOS os)
        {
            PercorsoApplicazioneBase = percorsoApplicazioneBase;
            Password = password;
            IgnoraPuliziaElaborazioniPrecedenti = createFolder;
            OS = os;
        }
    }
}
