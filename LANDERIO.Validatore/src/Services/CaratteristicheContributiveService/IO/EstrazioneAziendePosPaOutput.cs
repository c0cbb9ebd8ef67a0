/*
 * Returns the extracted companies as a Business.DatiDMA, assignable only inside the assembly.
 */
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneAziendePosPaOutput
    {
        public Business.DatiDMA Aziende { get; internal set; }
    }
}
