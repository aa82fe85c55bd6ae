/*
 * Formats one line from a millisecond timestamp, the process id left-aligned in 11 characters, the
 * level in 12, the caller from the stack frame (with file details when NeedFileInfo is set) and
 * the message. For example, [Id:1234] is 9 characters, so two spaces follow it.
 */
using BelvaTra.Log;
using BelvaTra.Logging.Utils;
using System;
using System.Diagnostics;

namespace BelvaTra.Logging.Formatter
{
    internal class Log4NetFormatter : ILogFormatter
    {
        public bool NeedFileInfo
        {
            get;
            set;
        }

        public long ProcessId
        {
            get;
            set;
        }

        public string Format(LogLevel logLevel, StackFrame stackFrame, string log)
        {
            string strLogPriority = $"[{logLevel}]";
            string strProcessId = $"[Id:{ProcessId}]";
            return $"{DateTime.Now:yyyy/MM/dd HH:mm:ss,fff}    {strProcessId,-11}   {strLogPriority,-12}    {LoggingHelper.GetFunctionName(stackFrame, NeedFileInfo)}     {log}";
        }
    }
}
