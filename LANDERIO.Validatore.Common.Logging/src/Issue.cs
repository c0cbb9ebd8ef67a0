/*
 * One collected problem: a numeric level from LIVELLO_LOG and its message.
 */
namespace LANDERIO.Validatore.Common.Logging
{
    public class Issue
    {
        public int LivelloLog { get; set; }
        public string Messaggio { get; set; }
    }
}
