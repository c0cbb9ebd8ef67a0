/*
 * Carries the controlli folder, the service endpoint and a password for downloading controlli from
 * a service, all fixed at construction.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class ScaricaControlliDaServizioInput
    {
        public string CartellaControlli { get; }
        public string ControlliEndpoint { get; }
        public string Password { get; }

        /// <summary>
        /// Takes three string parameters in folder, endpoint, password order; swapping any two
        /// still compiles.
        /// </summary>
        public ScaricaControlliDaServizioInput(string cartellaControlli, string controlliEndpoint, string password)
        {
            CartellaControlli = cartellaControlli;
            ControlliEndpoint = controlliEndpoint;
            Password = password;
        }
    }
}
