/*
 * Parameters for extracting PosPa companies: RWPercorsoControlliBase, AziendeStylesheet,
 * RuntimeDLLNamespace, a ScriptDLL typed as object, and XmlInput.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneAziendePosPaInput
    {
        public string RWPercorsoControlliBase { get; set; }
        public string AziendeStylesheet { get; }
        public string RuntimeDLLNamespace { get; }
        public object ScriptDLL { get; }
        public string XmlInput { get; }
    }
}
