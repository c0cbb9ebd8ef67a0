/*
 * CodificaRicevuta reads only Password, using the token user's PIN when it is null.
 */
namespace LANDERIO.Validatore.Services.RicevutaService.IO
{
    public class CodificaRicevutaInput
    {
        public string XMLInput { get; }
        public string Envelope { get; }
        public string FileOutput { get; }
        public string Password { get; set; }
    }
}
