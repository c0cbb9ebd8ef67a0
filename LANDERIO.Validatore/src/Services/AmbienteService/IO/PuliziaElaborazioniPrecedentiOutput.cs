namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    /// <summary>
    /// Nothing is returned: a failed removal is only logged as a warning.
    /// </summary>
    public class PuliziaElaborazioniPrecedentiOutput
    {
    }
}
