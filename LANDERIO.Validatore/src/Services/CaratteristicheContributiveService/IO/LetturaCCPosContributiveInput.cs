/*
 * Input for a contribution-characteristics read: a CCData array (ListaMatricole), an endpoint URL,
 * a password and a flags path. All values are stored without checks, so a null or empty array
 * passes through unchanged.
 */
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.CaratteristicheContributiveService.IO
{
    public class LetturaCCPosContributiveInput
    {
        public CCData[] ListaMatricole { get; internal set; }
        public string EndpointUrl { get; internal set; }
        public string Password { get; internal set; }
        public string FlagsPath { get; internal set; }

        public LetturaCCPosContributiveInput(CCData[] listaMatricole, string endpointUrl, string password, string flagsPath)
        {
            ListaMatricole = listaMatricole;
            EndpointUrl = endpointUrl;
            Password = password;
            FlagsPath = flagsPath;
        }
    }
}
