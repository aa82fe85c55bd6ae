/*
 * Declares one logging method per severity level, each taking a LogRecord; implementations decide
 * how records are written.
 */
using System;

namespace BelvaTra.Log
{
    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILogger
    {
        void Debug(LogRecord logRecord);
        void Info(LogRecord logRecord);
        void Warning(LogRecord logRecord);
        void Error(LogRecord logRecord);
        void Exception(LogRecord logRecord);
        void Fatal(LogRecord logRecord);
    }
}
