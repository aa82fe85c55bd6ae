/*
 * Adapts the program's ILogger calls to a log4net ILog. Each level method formats the record and
 * passes the resulting string to the matching ILog method. Exception records are also written
 * through ILog.Error.
 */
using BelvaTra.Log;
using BelvaTra.Logging.Formatter;
using log4net;

namespace BelvaTra.Logging.Logger
{
    /// <summary>
    /// Writes each record, formatted, to one log4net logger; exceptions go out at error level.
    /// </summary>
    public class Log4NetLogger : ILogger
    {
        private readonly ILog _log;
        private readonly ILogFormatter _logFormatter;

        public Log4NetLogger(ILog log, ILogFormatter logFormatter)
        {
            _log = log;
            _logFormatter = logFormatter;
        }

        /// <summary>
        /// With no formatter, the bare Text is written. Otherwise the formatter receives the level,
        /// the calling frame and the text, so Exception and Error records can read differently even
        /// though both end at ILog.Error.
        /// </summary>
        private string Format(LogLevel level, LogRecord logRecord)
        {
            return _logFormatter != null ? _logFormatter.Format(level, logRecord.StackFrame, logRecord.Text) : logRecord.Text;
        }

        /// <summary>
        /// A null ILog drops every record without any output.
        /// </summary>
        public void Debug(LogRecord logRecord) => _log?.Debug(Format(LogLevel.Debug, logRecord));
        public void Info(LogRecord logRecord) => _log?.Info(Format(LogLevel.Info, logRecord));
        public void Warning(LogRecord logRecord) => _log?.Warn(Format(LogLevel.Warning, logRecord));
        public void Error(LogRecord logRecord) => _log?.Error(Format(LogLevel.Error, logRecord));
        public void Exception(LogRecord logRecord) => _log?.Error(Format(LogLevel.Exception, logRecord));
        public void Fatal(LogRecord logRecord) => _log?.Fatal(Format(LogLevel.Fatal, logRecord));
    }
}
