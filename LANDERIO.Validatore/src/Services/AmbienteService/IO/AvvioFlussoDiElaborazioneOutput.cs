/*
 * Returns the flow id, the integer log id and the processing path; only the assembly that produces
 * them can set them.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class AvvioFlussoDiElaborazioneOutput
    {
        public string IdFlusso { get; internal set; }
        public int IdLog { get; internal set; }
        public string? PercorsoDiElaborazione { get; internal set; }
    }
}
