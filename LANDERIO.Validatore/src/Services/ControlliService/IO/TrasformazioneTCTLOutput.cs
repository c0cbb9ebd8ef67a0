/*
 * Transformation result string; unlike most outputs here, its setter is public.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class TrasformazioneTCTLOutput
    {
        public string OutputTCTLFile { get; set; }
    }
}
