/*
 * Describes the host operating system and a software version record. VersioneOS fills every
 * property in its constructor from RuntimeInformation, and on Windows reduces the OS description
 * to a version code stored in Vers. VersioneSoftwareModel only holds values and has no logic.
 */
using System.Runtime.InteropServices;

namespace LANDERIO.Validatore.Business
{
    public class VersioneOS
    {
        public string DescrizioneOS { get; set; }
        public bool IsWindows { get; set; }
        public bool IsLinux { get; set; }
        public bool IsMacOS { get; set; }
        public bool Is64Bit { get; set; }

        /// <summary>
        /// <para>Determina la versione Windows
        /// 10:     Windows 10/Server 2016
        /// 8:      Windows 8
        /// 7:      Windows 7
        /// -1:     Versione non valida
        /// 0:      Sistema non Windows
        /// </para>
        /// </summary>
        public int Vers { get; set; }

        public VersioneOS()
        {
            DescrizioneOS = RuntimeInformation.OSDescription;
            IsWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            IsLinux = RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
            IsMacOS = RuntimeInformation.IsOSPlatform(OSPlatform.OSX);
            // Only X64 and Arm64 count as 64-bit; X86, Arm and any other architecture leave
            // Is64Bit false.
            Is64Bit = RuntimeInformation.OSArchitecture == Architecture.X64 || RuntimeInformation.OSArchitecture == Architecture.Arm64;
            if (IsWindows)
            {
                // Lower-casing and then removing both words leaves the version number at the
                // start, so a description like "Microsoft Windows 10.0.x" becomes "10.0.x" and
                // matches the first test.
                string lOSDescription = DescrizioneOS.ToLower().Replace("microsoft", "").Replace("windows", "").Trim();
                // The prefix tests run in order and the first match wins; a Windows description
                // starting with anything else, such as 6.3, falls through to -1.
                if (lOSDescription.StartsWith("10"))
                {
                    // Windows 10/11 o 2016/2019
                    Vers = 10;
                    return;
                }
                else if (lOSDescription.StartsWith("6.2"))
                {
                    // Windows 8
                    Vers = 8;
                    return;
                }
                else if (lOSDescription.StartsWith("6.1"))
                {
                    // Windows 7
                    Vers = 7;
                    return;
                }
                // altro
                Vers = -1;
                return;
            }
            else
            {
                // Non-Windows systems always get 0, whatever their own version is.
                Vers = 0;
                return;
            }
        }
    }
    public class VersioneSoftwareModel
    {
        public string OS { get; set; }
        public string Versione { get; set; }
        public bool VersioneValida { get; set; }
        public string UrlInstaller { get; set; }

        public VersioneSoftwareModel()
        {

        }
    }
}
