/*
 * Input for fetching a proxy script: the URL to read it from and a local path. Blank values throw
 * NoNullAllowedException from System.Data, and the message names the parameter that failed. The
 * URL is checked before the path, so when both are blank the error names scriptProxyUrl.
 */
using System.Data;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaScriptProxyInput
    {
        public string ScriptProxyUrl { get; internal set; }
        public string ScriptProxyPath { get; internal set; }

        public LetturaScriptProxyInput(string scriptProxyUrl, string scriptProxyPath)
        {
            // A blank proxy script URL or path is rejected.
            if(string.IsNullOrWhiteSpace(scriptProxyUrl))
            {
                throw new NoNullAllowedException("scriptProxyUrl");
            }

            if (string.IsNullOrWhiteSpace(scriptProxyPath))
            {
                throw new NoNullAllowedException("scriptProxyPath");
            }

            ScriptProxyUrl = scriptProxyUrl;
            ScriptProxyPath = scriptProxyPath;
        }
    }
}
