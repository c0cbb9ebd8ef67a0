/*
 * Detects which operating system the process runs on by asking RuntimeInformation, one method per
 * platform: Windows, macOS, Linux.
 */
using System.Runtime.InteropServices;

namespace LANDERIO.ValidatoreAuto.Worker
{
    public static class OperatingSystem
    {
        public static bool IsWindows() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        public static bool IsMacOS() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX);
        public static bool IsLinux() =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
    }
}
