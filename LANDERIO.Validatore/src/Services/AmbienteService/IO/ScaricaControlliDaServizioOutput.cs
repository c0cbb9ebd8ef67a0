/*
 * Returns TimeStampControlli, which is DateTime.MinValue if it is never assigned.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class ScaricaControlliDaServizioOutput
    {
        public DateTime TimeStampControlli { get; set; }
    }
}
