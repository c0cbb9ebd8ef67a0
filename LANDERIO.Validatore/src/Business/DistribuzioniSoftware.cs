/*
 * Reads per-platform software distribution entries from JSON and picks the entry that fits a given
 * operating system. It checks the newer entries first: Windows 10, 8 and 7, Linux and macOS, each
 * with separate 32-bit and 64-bit installers. If none of these fits, it falls back to the older
 * entries, which have a single installer. DatiPresenti and DatiVersione both run verificaDatiJson
 * and then verificaDatiJsonOld in that order, so the entry reported as present is the same one
 * whose data is returned.
 */
using System;
using Newtonsoft.Json;

namespace LANDERIO.Validatore.Business;

public class DistribuzioniSoftware
{
    /// <summary>
    /// Each attribute binds a JSON key to its property; a key absent from the JSON leaves that
    /// property null, which the checks below treat as no distribution.
    /// </summary>
    [JsonProperty(PropertyName = "win32-10-prod")]
    public Win10? win10 { get; set; }

    [JsonProperty(PropertyName = "win32-8-prod")]
    public Win8? win8 { get; set; }

    [JsonProperty(PropertyName = "win32-7-prod")]
    public Win7? win7 { get; set; }

    [JsonProperty(PropertyName = "linux-prod")]
    public Linux? linux { get; set; }

    [JsonProperty(PropertyName = "darwin-prod")]
    public Darwin? darwin { get; set; }

    [JsonProperty(PropertyName = "win32-x64-prod")]
    public WinOld? winOld { get; set; }

    [JsonProperty(PropertyName = "darwin-x64-prod")]
    public DarwinOld? darwinOld { get; set; }

    [JsonProperty(PropertyName = "linux-x64-prod")]
    public LinuxOld? linuxOld { get; set; }

    /// <summary>
    /// True when either a newer entry with an installer for this bitness or an older entry with a
    /// version exists for the system.
    /// </summary>
    internal bool DatiPresenti(VersioneOS os)
    {
        var data = verificaDatiJson(os);
        if (!data)
            data = verificaDatiJsonOld(os);
        return data;
    }

    /// <summary>
    /// Version, installer and update date of the entry that DatiPresenti finds for the given system,
    /// in the same order: the newer entries first, then the older ones (which have no update date).
    /// </summary>
    internal (string versione, string installer, string dataAggiornamento) DatiVersione(VersioneOS os)
    {
        if (verificaDatiJson(os))
        {
            // The choice here mirrors verificaDatiJson: Vers 10 or more picks win10, 8 picks win8,
            // anything else picks win7, and a system that is neither Windows nor Linux gets
            // darwin; for example, 64-bit Windows 8 yields win8 and installx64.
            dynamic voce = os.IsWindows ? (os.Vers >= 10 ? win10 : os.Vers == 8 ? win8 : (dynamic)win7) : os.IsLinux ? linux : darwin;
            // The entry classes are unrelated types, so dynamic binding reads version, the
            // installer and dataAggiornamento at run time from whichever one was chosen.
            return (voce.version, os.Is64Bit ? voce.installx64 : voce.installx86, voce.dataAggiornamento);
        }
        if (verificaDatiJsonOld(os))
        {
            dynamic voce = os.IsWindows ? winOld : os.IsLinux ? linuxOld : (dynamic)darwinOld;
            // Older entries carry one installer for all bitnesses and no update date, so the third
            // element is null.
            return (voce.version, voce.install, null);
        }
        // Neither check matched, so every element is null.
        return (null, null, null);
    }

    /// <summary>
    /// Matches when the entry for the system and version has a non-blank installer for its bitness;
    /// version text is not checked. Windows 9 matches no branch, and 32-bit Linux with only
    /// installx64 set fails and falls through to the older check.
    /// </summary>
    private bool verificaDatiJson(VersioneOS os)
    {
        try
        {
            // Any exception raised while evaluating the condition is caught below and reported as
            // false.
            return this != null && ((
                                        os.IsWindows && (
                                            (os.Is64Bit && (
                                                (os.Vers >= 10 && win10 != null && !string.IsNullOrWhiteSpace(win10.installx64)) ||
                                            (os.Vers == 8 && win8 != null && !string.IsNullOrWhiteSpace(win8.installx64)) ||
                                            (os.Vers <= 7 && win7 != null && !string.IsNullOrWhiteSpace(win7.installx64)))) ||
                                            (!os.Is64Bit && (
                                                 (os.Vers >= 10 && win10 != null && !string.IsNullOrWhiteSpace(win10.installx86)) ||
                                            (os.Vers == 8 && win8 != null && !string.IsNullOrWhiteSpace(win8.installx86)) ||
                                            (os.Vers <= 7 && win7 != null && !string.IsNullOrWhiteSpace(win7.installx86))))
                                        )) ||
                                        (os.IsLinux && (
                                            (os.Is64Bit && linux != null && !string.IsNullOrWhiteSpace(linux.installx64)) ||
                                            (!os.Is64Bit && linux != null && !string.IsNullOrWhiteSpace(linux.installx86))
                                        )) ||
                                        (os.IsMacOS && (
                                            (os.Is64Bit && darwin != null && !string.IsNullOrWhiteSpace(darwin.installx64)) ||
                                            (!os.Is64Bit && darwin != null && !string.IsNullOrWhiteSpace(darwin.installx86))
                                        )));
        }
        catch (Exception ex)
        {
            return false;
        }
    }

    /// <summary>
    /// Ignores bitness and Windows version and requires only a non-blank version, so an older entry
    /// with an empty install still counts as present.
    /// </summary>
    private bool verificaDatiJsonOld(VersioneOS os)
    {
        try
        {
            return this != null && ((
                                       os.IsWindows && (
                                           winOld != null && !string.IsNullOrWhiteSpace(winOld.version))) ||
                                       (os.IsLinux && (
                                           linuxOld != null && !string.IsNullOrWhiteSpace(linuxOld.version)
                                       )) ||
                                       (os.IsMacOS && (
                                           darwinOld != null && !string.IsNullOrWhiteSpace(darwinOld.version)
                                       )));
        }
        catch (Exception ex)
        {
            return false;
        }
    }
}

/// <summary>
/// Win10, Win8, Win7, Linux and Darwin share this shape: a readme, one installer per bitness, an
/// update date and a version.
/// </summary>
public class Win10
{
    public string? readme { get; set; }
    public string? installx86 { get; set; }
    public string? installx64 { get; set; }
    public string? dataAggiornamento { get; set; }
    public string version { get; set; }
}

public class Win8
{
    public string? readme { get; set; }
    public string? installx86 { get; set; }
    public string? installx64 { get; set; }
    public string? dataAggiornamento { get; set; }
    public string version { get; set; }
}

public class Win7
{
    public string? readme { get; set; }
    public string? installx86 { get; set; }
    public string? installx64 { get; set; }
    public string? dataAggiornamento { get; set; }
    public string? version { get; set; }
}

public class Linux
{
    public string? readme { get; set; }
    public string? installx86 { get; set; }
    public string? installx64 { get; set; }
    public string? dataAggiornamento { get; set; }
    public string? version { get; set; }
}

public class Darwin
{
    public string? readme { get; set; }
    public string? installx86 { get; set; }
    public string? installx64 { get; set; }
    public string? dataAggiornamento { get; set; }
    public string? version { get; set; }
}

/// <summary>
/// The older layout has a single install plus update and readme; LinuxOld below has no readme.
/// </summary>
public class WinOld
{
    public string? readme { get; set; }
    public string? update { get; set; }
    public string? install { get; set; }
    public string? version { get; set; }
}

public class DarwinOld
{
    public string? readme { get; set; }
    public string? update { get; set; }
    public string? install { get; set; }
    public string? version { get; set; }
}

public class LinuxOld
{
    public string? update { get; set; }
    public string? install { get; set; }
    public string? version { get; set; }
}
