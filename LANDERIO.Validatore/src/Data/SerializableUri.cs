/*
 * Stores the parts of a URI as independent settable properties, and nothing keeps them consistent
 * with one another.
 */
namespace LANDERIO.Validatore.Data
{
    internal class SerializableUri
    {
        public string AbsoluteUri { get; set; }
        public string Host { get; set; }
        public string Scheme { get; set; }
        public string PathAndQuery { get; set; }
        /// <summary>
        /// This is the only int member, so it reads zero when never assigned.
        /// </summary>
        public int Port { get; set; }
        public string Fragment { get; set; }
        public string Query { get; set; }
        public string Authority { get; set; }
        public string LocalPath { get; set; }
    }
}
