/*
 * Wraps a single FileXML string, fixed at construction, as the input for working out the denunce
 * flow.
 */
using LANDERIO.Validatore.Business;
using LANDERIO.Validatore.Entities;

namespace LANDERIO.Validatore.Services.AmbienteService.IO
{
    public class DeterminazioneFlussoDenunceInput
    {
        public string FileXML { get; }

        public DeterminazioneFlussoDenunceInput(string fileXML)
        {
            FileXML = fileXML;
        }
    }
}
