/*
 * Holds the CurrentPath for cleaning up earlier processing runs; the constructor sets it, and it
 * can still be changed afterwards.
 */
namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class PuliziaElaborazioniPrecedentiInput
    {
        public string CurrentPath { get; set; }

        public PuliziaElaborazioniPrecedentiInput(string currentPath)
        {
            CurrentPath = currentPath;
        }
    }
}
