/*
 * Update contract: one call that checks, installs and returns an Exit outcome.
 */
using LANDERIO.ValidatoreAuto.Commons.Interfaces;

namespace LANDERIO.ValidatoreAuto.Updater
{
    interface ISoftwareUpdater
    {
        Exit CheckAndInstall();
    }
}
