/*
 * Result of the PosPa company extraction, held as a DatiDMA value.
 */
using LANDERIO.Validatore.Business;
namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class EstrazioneAziendePosPaOutput
    {
        public DatiDMA Aziende { get; }
    }
}
