/*
 * Defines ApplicazioneService, a concrete class that callers can create wherever an
 * IApplicazioneService is expected.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Common;
using LANDERIO.Validatore.Services.ApplicazioneService.IO;
using LANDERIO.Validatore.ServicesCommon;

namespace LANDERIO.Validatore.Services.ApplicazioneService
{
    public class ApplicazioneService : IApplicazioneService
    {
    }
}
