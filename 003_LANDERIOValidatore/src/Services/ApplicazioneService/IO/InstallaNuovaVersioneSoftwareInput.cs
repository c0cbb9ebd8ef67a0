/*
 * Carries the executable file path that a software install starts from; the path may be null.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class InstallaNuovaVersioneSoftwareInput
    {
        public string? PercorsoFileEseguibile { get; set; }
    }
}
