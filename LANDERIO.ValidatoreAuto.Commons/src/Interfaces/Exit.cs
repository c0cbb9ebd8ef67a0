/*
 * Turns an enum value into an exit result: its numeric value becomes Code and its Description
 * attribute text becomes Message, optionally formatted with arguments and followed by exception
 * details; Is maps Code back onto an enum type.
 */
using System.Reflection;
using System.ComponentModel;

namespace LANDERIO.ValidatoreAuto.Commons.Interfaces;

public class Exit
{
    public int Code { get; set; }
    public string Message { get; set; }

    public static Exit Get(Enum result, Exception ex = null)
        => Get(result, ex, null);

    public static Exit Get(Enum result, params object[] args)
        => Get(result, null, args);

    public static Exit Get(Enum result, Exception ex = null, params object[] args)
    {
        // Every enum member passed here must carry a DescriptionAttribute.
        var exit = new Exit
        {
            Code = (int)(Enum.Parse(result.GetType(), result.ToString())),
            Message = ((DescriptionAttribute)Attribute.GetCustomAttribute(result.GetType().GetField(result.ToString()), typeof(DescriptionAttribute))).Description
        };

        if (args != null && args.Length > 0)
        {
            exit.Message = string.Format(exit.Message, args);
        }

        if (ex != null)
        {
            // Appended after formatting, so braces in the exception text are never read as
            // placeholders.
            exit.Message = $"{exit.Message}{Environment.NewLine}Dettagli errore:{Environment.NewLine}{ex}";
        }

        return exit;
    }

    public bool Is(Enum state)
    {
        try
        {
            return Enum.Parse(state.GetType(), Code.ToString()).Equals(state);
        }
        catch
        {
            return false;
        }
    }
}
