namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    /// <summary>
    /// Identifiers of the started run and the folder it works in.
    /// </summary>
    public class AvvioFlussoDiElaborazioneOutput
    {
        public string IdFlusso { get; }
        public int IdLog { get; }
        public string? PercorsoDiElaborazione { get; }
    }
}
