namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    /// <summary>
    /// Request to read back the declaration flows stored by DeterminazioneFlussoDenunce.
    /// </summary>
    public class LetturaFlussoDenunceInput
    {
    }
}
