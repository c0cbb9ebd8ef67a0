/*
 * Supplies the base path, password and OS for preparing the working environment; all three can
 * still be set publicly after construction.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class PreparazioneAmbienteDiLavoroInput
    {
        public string PercorsoApplicazioneBase { get; set; }
        public string Password { get; set; }
        public VersioneOS OS { get; set; }

        /// <summary>
        /// Stores the arguments without any checks, so null strings pass through as they are.
        /// </summary>
        public PreparazioneAmbienteDiLavoroInput(string percorsoApplicazioneBase, string password, VersioneOS os)
        {
            PercorsoApplicazioneBase = percorsoApplicazioneBase;
            Password = password;
            OS = os;
        }
    }
}
