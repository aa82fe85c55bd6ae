using System.Diagnostics;

namespace BelvaTra.Log
{
    /// <summary>
    /// One log call: its level, its text, the calling frame (for the function name and the
    /// module) and an optional alias naming the log file it goes to.
    /// </summary>
    public class LogRecord
    {
        public LogLevel Level { get; set; }
        public string Text { get; set; }
        public StackFrame StackFrame { get; set; }
        public string Alias { get; set; }
    }
}
