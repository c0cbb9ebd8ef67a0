/*
 * Result of forcing semantic errors, naming the FileForzato.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class ForzaturaErroriSemanticiOutput
    {
        public string FileForzato { get; }
    }
}
