/*
 * Groups the full controlli path, the controlli path, the URL and a password for a controlli
 * download.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class ScaricaControlliInput
    {
        public string PercorsoCompletoControlli { get; }
        public string ControlliPath { get; }
        public string ControlliUrl { get; }
        public string Password { get; }
    }
}
