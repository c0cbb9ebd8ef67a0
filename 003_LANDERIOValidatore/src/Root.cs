/*
 * Declares an empty public class with no members in the base namespace.
 */
namespace LANDERIO.Validatore
{
    public class Root
    {
    }
}
