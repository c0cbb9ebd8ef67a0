/*
 * Empty input type: reading the workspace configuration takes no parameters.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaConfigurazioniWorkspaceInput
    {
    }
}
