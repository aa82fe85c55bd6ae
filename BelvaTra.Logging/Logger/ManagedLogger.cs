/*
 * Forwards each log call to a logger that the logger manager chooses for each record. All six
 * methods ask the manager again for every record and then call the method of the same name on the
 * logger it returns. When the manager is null or returns null, the record is dropped without an
 * error.
 */
using BelvaTra.Log;
using BelvaTra.Logging.Manager;
using System;

namespace BelvaTra.Logging.Logger
{
    public class ManagedLogger : ILogger
    {
        private readonly ILoggerManager _loggerManager;

        public ManagedLogger(ILoggerManager loggerManager)
        {
            this._loggerManager = loggerManager;
        }

        private ILogger GetTargetLogger(LogRecord logRecord)
        {
            return _loggerManager?.GetLogger(logRecord);
        }
        
        public void Debug(LogRecord logRecord)
        {
            GetTargetLogger(logRecord)?.Debug(logRecord);
        }

        public void Info(LogRecord logRecord)
        {
            GetTargetLogger(logRecord)?.Info(logRecord);
        }

        public void Warning(LogRecord logRecord)
        {
            GetTargetLogger(logRecord)?.Warning(logRecord);
        }

        public void Error(LogRecord logRecord)
        {
            GetTargetLogger(logRecord)?.Error(logRecord);
        }

        public void Exception(LogRecord logRecord)
        {
            GetTargetLogger(logRecord)?.Exception(logRecord);
        }

        public void Fatal(LogRecord logRecord)
        {
            GetTargetLogger(logRecord)?.Fatal(logRecord);
        }
    }
}
