/*
 * Query for the logs of one IdFlusso, with CurrentPath and a long IdLog.
 */
namespace LANDERIO.Validatore.Services.LogService.IO
{
    public class LetturaListaLogPerFlussoInput
    {
        public string CurrentPath { get; set; }
        public string IdFlusso { get; set; }
        public long IdLog { get; set; }
    }
}
