/*
 * Decouples logging from its callers: every level method only enqueues a (level, record) pair. A
 * single background thread, started in the constructor, drains the queue in order and forwards
 * each pair through the Write extension to whatever Logger is set at that moment.
 */
using BelvaTra.Log;
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace BelvaTra.Logging.Logger
{
    /// <summary>
    /// Callers only queue the record; one background thread hands it to Logger, so a slow disk
    /// never holds up the caller.
    /// </summary>
    public class LogQueuedWorker : ILogger
    {
        /// <summary>
        /// Created without a bound, so Add does not wait. The queue is never completed, so the
        /// consumer loop lasts for the life of the process.
        /// </summary>
        private readonly BlockingCollection<(LogLevel Level, LogRecord Record)> _queue = new BlockingCollection<(LogLevel, LogRecord)>();

        public ILogger Logger { get; set; }

        public LogQueuedWorker()
        {
            new Thread(Run) { IsBackground = true, Name = "LogQueuedWorker" }.Start();
        }

        private void Run()
        {
            // Records taken while Logger is null are lost, not kept until a logger arrives.
            // Exceptions from the logger are swallowed so that one record cannot end the thread.
            foreach (var (level, record) in _queue.GetConsumingEnumerable())
            {
                try
                {
                    Logger?.Write(level, record);
                }
                catch (Exception)
                {
                }
            }
        }

        public void Debug(LogRecord logRecord) => _queue.Add((LogLevel.Debug, logRecord));
        public void Info(LogRecord logRecord) => _queue.Add((LogLevel.Info, logRecord));
        public void Warning(LogRecord logRecord) => _queue.Add((LogLevel.Warning, logRecord));
        public void Error(LogRecord logRecord) => _queue.Add((LogLevel.Error, logRecord));
        public void Exception(LogRecord logRecord) => _queue.Add((LogLevel.Exception, logRecord));
        public void Fatal(LogRecord logRecord) => _queue.Add((LogLevel.Fatal, logRecord));
    }
}
