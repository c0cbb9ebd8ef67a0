/*
 * Returns the ConfigurazioniWorkspace that was read, or null when none was set.
 */
using LANDERIO.Validatore.Business;

namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaConfigurazioniWorkspaceOutput
    {
        public ConfigurazioniWorkspace? ConfigurazioniWorkspace { get; set; }
    }
}
