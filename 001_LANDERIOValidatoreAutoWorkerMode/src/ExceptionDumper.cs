using Microsoft.Extensions.Logging;
namespace LANDERIO.ValidatoreAuto.Worker.Models.XmlInterface;

/// <summary>
/// Utility classe per il dump delle eccezioni su file
/// </summary>
public static class ExceptionDumper
{
    /// <summary>
    /// Dump di una exception in formato testo
    /// </summary>
    /// <param name="ex">eccezione</param>
    /// <returns>eccezione in formate testo</returns>
    public static string DumpException(Exception ex)
    {
        // The text mimics XML tags but is not escaped, so a message containing < or & does not
        // produce well-formed XML; inner exceptions are not included.
        string strEx = $"{DateTime.Now}\r\n" +
                       $"<Code>{ex.GetType().Name}</Code>\r\n" +
                       $"<Description>{ex.Message}</Description>\r\n" + 
                       $"<Source>{ex.Source}</Source>\r\n" +
                       $"<StackTrace>{ex.StackTrace}</StackTrace>\r\n" +
                       "************************** FINE ECCEZIONE *****************************\r\n";
        return strEx;
    }
}
