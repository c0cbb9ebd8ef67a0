/*
 * Declares three subclasses of Update that add no members of their own, each with only an empty
 * parameterless constructor.
 */
namespace LANDERIO.Validatore.Business
{
    public class Win10Auto : Update
    {
        public Win10Auto()
        {
        }
    }
    public class LinuxAuto : Update
    {
        public LinuxAuto()
        {
        }
    }
    public class DarwinAuto : Update
    {
        public DarwinAuto()
        {
        }
    }
}
