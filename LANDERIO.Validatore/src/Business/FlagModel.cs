/*
 * Holds one flag per declaration-flow kind and exposes static entry points that forward to
 * Root.AmbienteData, which checks the namespace and produces the FlagModel.
 */
namespace LANDERIO.Validatore.Business
{
    public class FlagModel
    {
        public bool Emens { get; set; }
        public bool PosContributiva { get; set; }
        public bool ListaPosPA { get; set; }
        public bool PosSportSpet { get; set; }
        public bool PosAgri { get; set; }

        #region Ambiente
        /// <summary>
        /// Returns nothing, so any outcome of the check has to surface from inside AmbienteData.
        /// </summary>
        internal static void ControllaNamespace(string fileXML)
        {
            Root.AmbienteData.ControllaNamespace(fileXML);
        }

        internal static FlagModel DeterminazioneFlussoDenunce(string fileXML)
        {
            return Root.AmbienteData.DeterminazioneFlussoDenunce(fileXML);
        }

        /// <summary>
        /// Takes no file, unlike DeterminazioneFlussoDenunce, so its result depends only on
        /// AmbienteData and not on any input passed here.
        /// </summary>
        internal static FlagModel LetturaFlussoDenunce()
        {
            return Root.AmbienteData.LetturaFlussoDenunce();
        }
        #endregion Ambiente
    }
}
