using System.Data;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaScriptProxyInput
    {
        public string ScriptProxyUrl { get; internal set; }
        public string ScriptProxyPath { get; internal set; }

        public LetturaScriptProxyInput(string scriptProxyUrl, string scriptProxyPath)
        {
            // A blank proxy script URL is rejected; scriptProxyPath is not validated, and the
            // second check repeats this one.
            if(string.IsNullOrWhiteSpace(scriptProxyUrl))
            {
                throw new NoNullAllowedException("scriptProxyUrl");
            }

            if (string.IsNullOrWhiteSpace(scriptProxyUrl))
            {
                throw new NoNullAllowedException("scriptProxyUrl");
            }

            ScriptProxyUrl = scriptProxyUrl;
            ScriptProxyPath = scriptProxyPath;
        }
    }
}
