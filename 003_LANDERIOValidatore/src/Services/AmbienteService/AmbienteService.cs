/*
 * Defines AmbienteService, a concrete class that callers can create wherever an IAmbienteService
 * is expected.
 */
using LANDERIO.Validatore.BusinessCommon.AmbienteService;
using LANDERIO.Validatore.Common;
using LANDERIO.Validatore.Services.AmbienteService.IO;
using LANDERIO.Validatore.ServicesCommon;

namespace LANDERIO.Validatore.Services.AmbienteService
{
    public class AmbienteService : IAmbienteService
    {
    }
}
