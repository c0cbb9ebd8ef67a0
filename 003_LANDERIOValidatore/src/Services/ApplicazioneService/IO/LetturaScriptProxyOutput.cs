/*
 * Returns the ScriptProxyPath string that results from a proxy script read.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaScriptProxyOutput
    {
        public string ScriptProxyPath { get; set; }
    }
}
