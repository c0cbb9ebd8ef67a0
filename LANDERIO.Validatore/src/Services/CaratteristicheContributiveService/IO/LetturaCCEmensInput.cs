/*
 * Bundles the matricole array, the endpoint URL and the password for a CC read. The constructor
 * stores all three as given and checks none of them, unlike the input classes that validate.
 */
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCEmensInput
    {
        public CCData[] ListaMatricole { get; internal set; }
        public string EndpointUrl { get; internal set; }
        public string Password { get; internal set; }

        public LetturaCCEmensInput(CCData[] listaMatricole, string endpointUrl, string password)
        {
            ListaMatricole = listaMatricole;

            EndpointUrl = endpointUrl;

            Password = password;
        }
    }
}
