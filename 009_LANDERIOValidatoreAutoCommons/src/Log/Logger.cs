/*
 * Writes flushed console lines wrapped in Constants.STD_LOG_FORMAT; Write adds a normal-level tag
 * and a tab.
 */
using System;
using LANDERIO.ValidatoreAuto.Commons.Interfaces;

namespace LANDERIO.ValidatoreAuto.Commons.Log
{
    public static class Logger
    {

        public static void WriteFlat(string format, params object[] args)
        {
            // The caller's format is placed into the shared format first, and the combined string
            // is then filled with args.
            Console.WriteLine(String.Format(Constants.STD_LOG_FORMAT, format), args);
            Console.Out.Flush();
        }

        public static void Write(string format, params object[] args)
        {
            WriteFlat(Constants.STD_LOG_NORMAL + "\t" + format, args);
        }

        public static void WriteBreak()
        {
            WriteFlat(Constants.STD_LOG_NORMAL);
            WriteFlat(Constants.STD_LOG_NORMAL);
        }
    }
}
