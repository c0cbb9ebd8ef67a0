/*
 * Severity levels in rising order, None 0 up to Stop 5, compared numerically.
 */
namespace LANDERIO.Validatore.Common.Logging
{
    public enum LIVELLO_LOG { None, Debug, Informational, Warning, Error, Stop }
}
