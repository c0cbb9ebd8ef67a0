/*
 * Reports whether extraction was carried out, through a flag that only the assembly can set.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class EstrazioneControlliOutput
    {
        public bool OperazioneEseguita { get; internal set; }
    }
}
