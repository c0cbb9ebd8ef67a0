/*
 * Holds five settable string properties with no logic, so version and dataAggiornamento stay as
 * unparsed text.
 */
namespace LANDERIO.Validatore.Business
{
    public class Update
    {
        public string readme { get; set; }
        public string installx86 { get; set; }
        public string installx64 { get; set; }
        public string dataAggiornamento { get; set; }
        public string version { get; set; }
    }
}
