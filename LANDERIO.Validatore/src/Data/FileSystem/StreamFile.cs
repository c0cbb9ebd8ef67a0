using System.IO;

namespace LANDERIO.Validatore.Data.FileSystem
{
    /// <summary>
    /// A stream to be stored in an archive under the given file name.
    /// </summary>
    public class StreamFile
    {
        public string FileName { get; set; }
        public Stream Stream { get; set; }
    }
}
