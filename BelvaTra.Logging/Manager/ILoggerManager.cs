/*
 * Contract for choosing which logger handles a given log record.
 */
using BelvaTra.Log;

namespace BelvaTra.Logging.Manager
{
    public interface ILoggerManager
    {
        ILogger GetLogger(LogRecord logRecord);
    }
}
