/*
 * Result of the TCTL transformation; OutputTCTLFile is its only value and has a setter.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class TrasformazioneTCTLOutput
    {
        public string OutputTCTLFile { get; set; }
    }
}
