/*
 * Prints messages to the console, with Write adding a local timestamp prefix and WriteBreak a
 * separator line.
 */
namespace LANDERIO.ValidatoreAuto.Commons.Log;

public static class Logger
{
    public static void WriteFlat(string format, params object[] args)
    {
        // Without arguments the text is printed as given, so braces in it need no escaping.
        var data = args != null && args.Length > 0 ? string.Format(format, args) : format;
        Console.WriteLine(data);
    }

    public static void Write(string format, params object[] args)
    {
        var data = args != null && args.Length > 0 ? string.Format(format, args) : format;
        var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        Console.WriteLine($"{now} | {data}");
    }

    public static void WriteBreak()
        => Console.WriteLine(new string('-', 100));
}
