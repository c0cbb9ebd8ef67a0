/*
 * Reports whether the download was carried out, through an OperazioneEseguita flag that only the
 * assembly can set.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class ScaricaControlliOutput
    {
        public bool OperazioneEseguita { get; internal set; }
    }
}
