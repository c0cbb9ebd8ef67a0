/*
 * Carries the matricole array, endpoint URL, password and a FlagsPath location for the
 * PosContributive CC read.
 */
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosContributiveInput
    {
        public CCData[]? ListaMatricole { get; }
        public string EndpointUrl { get; }
        public string Password { get; }
        public string FlagsPath { get; }
    }
}
