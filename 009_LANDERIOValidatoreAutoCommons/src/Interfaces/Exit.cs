/*
 * Turns an enum outcome into an integer exit code plus a message taken from an exception or
 * arguments; Is compares the stored code with another enum value as integers.
 */
using System;

namespace LANDERIO.ValidatoreAuto.Commons.Interfaces
{
    public class Exit
    {
        public int Code { get; set; }
        public String Message { get; set; }

        public static Exit Get(Enum result, Exception ex = null)
        {
            return new Exit() { Code = Convert.ToInt32(result), Message = ex != null ? ex.ToString() : "" };
        }
        public static Exit Get(Enum result, params object[] args)
        {
            // Only the first argument is used, and its ToString becomes the message.
            var ex = args.Length > 0 ? args[0] : null;
            return new Exit() { Code = Convert.ToInt32(result), Message = ex != null ? ex.ToString() : "" };
        }
        public static Exit Get(Enum result, Exception ex = null, params object[] args)
        {
            var msg = ex != null ? ex.Message.ToString() : "";

            if (args.Length > 0)
            {
                // With arguments, the message becomes the enum member's text formatted with args,
                // replacing the exception's short Message; the full exception text follows after a
                // blank line.
                msg = String.Format(result.ToString(), args);

                if(ex != null)
                    msg = String.Format("{0}\n\n{1}", msg, ex);
            }

            return new Exit() { Code = Convert.ToInt32(result), Message = msg};
        }

        public bool Is(Enum state)
        {
            return Code == Convert.ToInt32(state);
        }
    }
}
