/*
 * Empty input type: reading the software version needs no parameters.
 */
namespace LANDERIO.Validatore.Services.ApplicazioneService.IO
{
    public class LetturaVersioneSoftwareInput
    {
    }
}
