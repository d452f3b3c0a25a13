/*
 * Writes each line to System.Diagnostics.Trace, prefixed with a local timestamp in milliseconds
 * and the level in brackets. The level only labels the line and filters nothing.
 */
using System;
using System.Diagnostics;

namespace ElriBex
{
    public static class ZaltefenCommonLogger
    {
        public enum ZaltefenCommonLoggingLevel
        {
            Production,
            Error,
            Verbose,
            Debug,
            Troubleshooting
        }

        public static void WriteLine(string line)
        {
            WriteLine(line, ZaltefenCommonLoggingLevel.Production);
        }

        public static void WriteLine(string line, ZaltefenCommonLoggingLevel level)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + line);
        }
    }
}
