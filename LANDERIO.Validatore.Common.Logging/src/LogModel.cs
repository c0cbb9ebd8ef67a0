/*
 * Plain data holder whose properties mirror the columns of the 'log' table created by Logger, plus
 * an Exception text.
 */
namespace LANDERIO.Validatore.Common.Logging
{
    public class LogModel
    {
        public string DateTime { get; set; }
        public long LogLevel { get; set; }
        public string CallerModule { get; set; }
        public string CallerMethodName { get; set; }
        public string CallerMethodParams { get; set; }
        public string Msg { get; set; }
        public string Exception { get; set; }
        public long Id { get; set; }
        public string IdFlusso { get; set; }
    }
}
