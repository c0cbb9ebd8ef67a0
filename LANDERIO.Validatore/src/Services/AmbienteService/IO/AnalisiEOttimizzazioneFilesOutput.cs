/*
 * Returns ScriptDLL typed as object; only code in the same assembly can set it.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class AnalisiEOttimizzazioneFilesOutput
    {
        public object ScriptDLL { get; internal set; }
    }
}
