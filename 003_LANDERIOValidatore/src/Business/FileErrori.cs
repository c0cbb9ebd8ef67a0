/*
 * An error file's content as bytes, with its name and type.
 */
namespace LANDERIO.Validatore.Business
{
    public class FileErrori
    {
        public byte[] File { get; set; }
        public string Nome { get; set; }
        public string Tipo { get; set; }
    }
}
