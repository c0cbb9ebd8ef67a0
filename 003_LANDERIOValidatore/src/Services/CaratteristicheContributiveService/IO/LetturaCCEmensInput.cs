/*
 * Holds the CCData array of matricole to look up, together with the endpoint URL and password for
 * the Emens CC read.
 */
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCEmensInput
    {
        public CCData[]? ListaMatricole { get; }
        public string EndpointUrl { get; }
        public string Password { get; }
    }
}
