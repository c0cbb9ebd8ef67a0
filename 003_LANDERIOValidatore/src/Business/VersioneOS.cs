/*
 * Describes the operating system with a text description, a flag per platform, a 64-bit flag and
 * an integer version. Each platform flag is set on its own.
 */
namespace LANDERIO.Validatore.Business
{
    public class VersioneOS
    {
        public string DescrizioneOS { set; get; }
        public bool IsWindows { set; get; }
        public bool IsLinux { set; get; }
        public bool IsMacOS { set; get; }
        public bool Is64Bit { set; get; }
        public int Vers { set; get; }
    }
}
