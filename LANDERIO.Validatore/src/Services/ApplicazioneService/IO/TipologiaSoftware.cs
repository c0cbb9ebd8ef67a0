/*
 * Lists two software kinds, Desktop and Automatico, numbered 0 and 1.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public enum TipologiaSoftware
    {
        Desktop,
        Automatico
    }
}
