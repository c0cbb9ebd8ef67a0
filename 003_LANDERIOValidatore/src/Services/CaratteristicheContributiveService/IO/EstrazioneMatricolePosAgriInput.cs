/*
 * Parameters for the PosAgri matricole extraction. It has the same shape as
 * EstrazioneAziendePosPaInput, but uses PosAgriStylesheet and adds a CarContr_DMAG_DS string.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneMatricolePosAgriInput
    {
        public string RWPercorsoControlliBase { get; set; }
        public string PosAgriStylesheet { get; }
        public string RuntimeDLLNamespace { get; }
        public object ScriptDLL { get; }

        /// <summary>
        /// File XML di input
        /// </summary>
        public string XmlInput { get; }
        public string CarContr_DMAG_DS { get; }
    }
}
