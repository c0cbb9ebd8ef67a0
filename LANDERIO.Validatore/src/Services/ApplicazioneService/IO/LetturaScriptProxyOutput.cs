/*
 * Result carrying the proxy script path produced by a proxy-script read.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaScriptProxyOutput
    {
        public string ScriptProxyPath { get; set; }
    }
}
