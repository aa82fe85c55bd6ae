using System;
using System.Diagnostics;

namespace BelvaTra.Log
{
    /// <summary>
    /// The one entry every part logs through (Logging.Impl.Info(...)). Records are dropped until
    /// the start hands in a logger.
    /// </summary>
    public class Logging
    {
        public static Logging Impl { get; } = new Logging();

        public ILogger Logger { get; set; }

        public void Debug(string text, string alias = null) => Write(LogLevel.Debug, text, alias);
        public void Info(string text, string alias = null) => Write(LogLevel.Info, text, alias);
        public void Warning(string text, string alias = null) => Write(LogLevel.Warning, text, alias);
        public void Error(string text, string alias = null) => Write(LogLevel.Error, text, alias);
        public void Exception(string text, string alias = null) => Write(LogLevel.Exception, text, alias);
        public void Fatal(string text, string alias = null) => Write(LogLevel.Fatal, text, alias);

        private void Write(LogLevel level, string text, string alias)
        {
            var logger = Logger;
            if (logger == null)
            {
                return;
            }
            // The caller is the first frame outside this class (the level methods may be inlined).
            var caller = Array.Find(new StackTrace(1, true).GetFrames(), f => f.GetMethod()?.DeclaringType != typeof(Logging));
            var record = new LogRecord { Level = level, Text = text, StackFrame = caller, Alias = alias };
            logger.Write(level, record);
        }
    }

    public static class LoggerExtensions
    {
        /// <summary>
        /// Hands the record to the logger's method for its level.
        /// </summary>
        public static void Write(this ILogger logger, LogLevel level, LogRecord record)
        {
            switch (level)
            {
                case LogLevel.Debug: logger.Debug(record); break;
                case LogLevel.Info: logger.Info(record); break;
                case LogLevel.Warning: logger.Warning(record); break;
                case LogLevel.Error: logger.Error(record); break;
                case LogLevel.Exception: logger.Exception(record); break;
                default: logger.Fatal(record); break;
            }
        }
    }
}
