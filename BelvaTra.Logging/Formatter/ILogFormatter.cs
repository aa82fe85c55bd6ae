/*
 * Contract for turning a level, a caller frame and a message into one log line.
 */
using BelvaTra.Log;
using System.Diagnostics;

namespace BelvaTra.Logging.Formatter
{
    public interface ILogFormatter
    {
        string Format(LogLevel logLevel, StackFrame stackFrame, string log);
    }
}
