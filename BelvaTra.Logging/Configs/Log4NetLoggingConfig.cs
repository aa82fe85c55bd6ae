/*
 * Builds and wires one log4net-based logging setup. The constructor gives the factory its
 * formatter, puts a ManagedLogger over the alias manager inside the queued worker, and shares that
 * manager with the settings. Initialize must run before logging: it prepares the factory first,
 * then the manager with that factory, then the uploader, all under the same repository name.
 */
using BelvaTra.Log;
using BelvaTra.Logging.Factory;
using BelvaTra.Logging.Formatter;
using BelvaTra.Logging.Logger;
using BelvaTra.Logging.Manager;
using BelvaTra.Logging.Settings;
using BelvaTra.Logging.Upload;
using System.Diagnostics;

namespace BelvaTra.Logging.Configs
{
    public interface ILoggingConfig
    {
        void Initialize(string repositoryName, string processModuleName);
        void UnInitialize();
        ILoggerFactory GetLoggerFactory();
    }

    public class Log4NetLoggingConfig : ILoggingConfig
    {
        private readonly Log4NetLoggerFactory _loggerFactory = new Log4NetLoggerFactory();
        /// <summary>
        /// The process id is read once, when the config is built, and appears on every line the
        /// formatter produces.
        /// </summary>
        private readonly Log4NetFormatter _logFormatter = new Log4NetFormatter() { NeedFileInfo = true, ProcessId = Process.GetCurrentProcess().Id };
        private readonly AliasLoggerManager _loggerManager = new AliasLoggerManager();
        private readonly LogQueuedWorker _backgroundQueuedWorkerLogger = new LogQueuedWorker();
        private readonly LogUploadManager _logUploadManager = new LogUploadManager();
        public Log4NetSettings LogSettings = new Log4NetSettings();

        public Log4NetLoggingConfig()
        {
            this._loggerFactory.LogFormatter = this._logFormatter;
            this._backgroundQueuedWorkerLogger.Logger = new ManagedLogger(this._loggerManager);
            this.LogSettings.LoggerManager = _loggerManager;
        }

        public void Initialize(string repositoryName, string processModuleName)
        {
            // The factory goes first so that its repository, log directory and module name are
            // already set when the manager receives it.
            _loggerFactory.Initialize(repositoryName, processModuleName);
            _loggerManager.Initialize(_loggerFactory);
            _logUploadManager.Initialize(repositoryName);
        }

        public ILogger GetLogger()
        {
            // Callers log through the worker, whose Logger is the ManagedLogger wired up in the
            // constructor.
            return _backgroundQueuedWorkerLogger;
        }

        public ILogSettings GetSettings()
        {
            return LogSettings;
        }
        public void UnInitialize()
        {
        }

        public ILoggerFactory GetLoggerFactory()
        {
            return _loggerFactory;
        }

        public ILogUpload GetLogUploader()
        {
            return _logUploadManager;
        }
    }
}
