/*
 * Forced file string; it stays null when forcing is refused or not needed.
 */
namespace LANDERIO.Validatore.Services.ControlliService.IO
{
    public class ForzaturaErroriSemanticiOutput
    {
        public string FileForzato { get; internal set; }


    }
}
