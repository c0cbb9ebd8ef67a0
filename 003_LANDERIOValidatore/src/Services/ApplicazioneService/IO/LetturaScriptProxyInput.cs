/*
 * Gives the URL and path strings used to read the proxy script.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaScriptProxyInput
    {
        public string ScriptProxyUrl { get; }
        public string ScriptProxyPath { get; }
    }
}
