/*
 * Defines the single start contract that turns command-line arguments into an Exit result.
 */
using LANDERIO.ValidatoreAuto.Commons.Interfaces;

namespace LANDERIO.ValidatoreAuto
{
    interface IEngine
    {
        Exit Start(string[] args);
    }
}
