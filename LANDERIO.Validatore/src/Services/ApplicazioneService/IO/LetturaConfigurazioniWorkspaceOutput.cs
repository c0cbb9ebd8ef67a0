/*
 * Wraps the ConfigurazioniWorkspace object returned by a workspace-configuration read in one
 * settable property.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaConfigurazioniWorkspaceOutput
    {
        public ConfigurazioniWorkspace ConfigurazioniWorkspace { get; set; }
    }
}
