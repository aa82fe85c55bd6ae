/*
 * Creates log4net loggers that each write to their own rolling file in a per-day, per-module
 * folder, and removes day folders that are a week old or older. Initialize creates the named
 * repository, sets the log directory and module name, and starts the cleanup. GetLogger then
 * builds a logger with a fresh file appender in that repository, and GenerateLogger wraps it with
 * the formatter. Before Initialize the repository is null, so GetLogger returns null.
 */
using BelvaTra.Logging.Formatter;
using BelvaTra.Logging.Logger;
using BelvaTra.Logging.Utils;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using log4net.Layout;
using System;
using System.IO;
using System.Threading;

namespace BelvaTra.Logging.Factory
{
    /// <summary>
    /// Log4Net 日志工厂
    /// </summary>
    internal class Log4NetLoggerFactory : ILoggerFactory
    {
        /// <summary>
        /// Kept in a field for the life of the factory, so the named mutex stays owned and other
        /// instances find it already taken.
        /// </summary>
        private Mutex _mutex;
        private Hierarchy _loggerRepository;

        /// <summary>
        /// 日志根目录
        /// </summary>
        public string LogDir { get; set; }

        /// <summary>
        /// 模块名
        /// </summary>
        public string ModuleName { get; set; }

        public ILogFormatter LogFormatter { get; set; }

        /// <summary>
        /// 日志输出文件路径
        /// </summary>
        /// <param name="loggerName"></param>
        /// <returns></returns>
        private string GetLogFile(string loggerName)
        {
            // Builds LogDir\<today as yyyy_MM_dd>\ModuleName\loggerName.log, and the module level
            // is dropped when ModuleName is empty; logger Net with module App gives
            // LogDir\<date>\App\Net.log. The date is read once, when the appender is created.
            string logFile = Path.Combine(LogDir, $"{DateTime.Now:yyyy_MM_dd}");
            if (!string.IsNullOrEmpty(ModuleName))
            {
                logFile = Path.Combine(logFile, ModuleName);
            }

            logFile = Path.Combine(logFile, loggerName + ".log");

            LogFilePathHelper.MakeSureDirExist(logFile);

            return logFile;
        }

        /// <summary>
        /// 文件输出类型
        /// </summary>
        /// <param name="appenderName"></param>
        /// <returns></returns>
        private RollingFileAppender GenerateAppender(string appenderName)
        {
            RollingFileAppender appender = new RollingFileAppender();
            // MinimalLock opens the file only for each write, so other processes can append to the
            // same file.
            appender.LockingModel = new FileAppender.MinimalLock();
            appender.Name = appenderName;
            appender.File = GetLogFile(appenderName);
            appender.AppendToFile = true;
            appender.MaxSizeRollBackups = MaxSizeRollBackups;
            appender.MaximumFileSize = MaximumFileSize;
            appender.StaticLogFileName = true;
            // Composite rolling splits the file by DatePattern and by MaximumFileSize, keeps up to
            // MaxSizeRollBackups size backups, and keeps the current file under its static name.
            appender.RollingStyle = RollingFileAppender.RollingMode.Composite;
            appender.DatePattern = DatePattern;

            PatternLayout patternLayout = new PatternLayout(LayoutPattern);
            appender.Layout = patternLayout;

            // log4net applies these settings only on ActivateOptions, so it runs after every
            // property is set, and the layout is activated before the appender that uses it.
            patternLayout.ActivateOptions();
            appender.ActivateOptions();
            
            return appender;
        }

        public int MaxSizeRollBackups { get; set; } = 5;

        public string LayoutPattern { get;  set; } = "%message%newline";

        public string DatePattern { get; set; } = "yyyy-MM-dd";

        public string MaximumFileSize { get; set; } = "5MB";

        public Level LoggerLogLevel { get; set; } = Level.Debug;

        public ILog GetLogger(string loggerName)
        {
            if (this._loggerRepository == null)
            {
                return null;                
            }

            log4net.Repository.Hierarchy.Logger logger = _loggerRepository.LoggerFactory.CreateLogger(this._loggerRepository, loggerName);
            logger.Hierarchy = this._loggerRepository;
            // With the root as parent and additivity on, events also reach any appenders attached
            // to this repository's root.
            logger.Parent = this._loggerRepository.Root;
            logger.Level = LoggerLogLevel;
            logger.Additivity = true;
            // Each call attaches a newly built appender that writes to the file named after the
            // logger.
            logger.AddAppender(GenerateAppender(loggerName));
            logger.Repository.Configured = true;
            return new LogImpl(logger);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize(string repositoryName, string moduleName)
        {
            LogManager.CreateRepository(repositoryName);
            this._loggerRepository = (Hierarchy)LogManager.GetRepository(repositoryName);
            this.LogDir = LogFilePathHelper.DefaultLogDir(repositoryName);
            this.ModuleName = moduleName;

            CheckAndClearLogFile(repositoryName);
        }

        public BelvaTra.Log.ILogger GenerateLogger(string loggerName)
        {
            return new Log4NetLogger(GetLogger(loggerName), this.LogFormatter);
        }

        private void CheckAndClearLogFile(string sRepositoryName)
        {
            try
            {
                //防止一个进程启多个，多个拷贝
                string sMutexName = sRepositoryName;
                if (string.IsNullOrEmpty(sMutexName))
                {
                    sMutexName = "default";
                }

                sMutexName = "BelvaTra.Logging" + sMutexName + "_20200414";
                bool bLock;

                // Only the first creator of the named mutex gets bLock true. Later instances with
                // the same repository name return here without cleaning, so only one of them
                // deletes folders.
                _mutex = new Mutex(true, sMutexName, out bLock);
                if (!bLock)
                {
                    return;
                }
                // Deletion runs on a thread-pool thread so that Initialize does not wait on disk
                // work, and any failure there is swallowed.
                ThreadPool.QueueUserWorkItem((obj) =>
                {
                    try
                    {
                        DirectoryInfo di = new DirectoryInfo(this.LogDir);
                        if (di.Exists)
                        {
                            DirectoryInfo[] dis = di.GetDirectories();
                            DateTime dtNow = DateTime.Now;
                            long ticksNow = dtNow.Ticks;

                            foreach (var folder in dis)
                            {
                                //日志目录名为年_月_日
                                try
                                {
                                    DateTime.TryParseExact(folder.Name, "yyyy_MM_dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime dtFolder);
                                    // Age is now minus the folder's date at midnight. A folder
                                    // dated seven days back gives Days of at least 7 at any time
                                    // today and is deleted, while one dated six days back gives 6
                                    // and is kept.
                                    TimeSpan ts = new TimeSpan(ticksNow - dtFolder.Ticks);
                                    if (ts.Days >= 7)
                                    {
                                        // The recursive delete removes the day folder with all its
                                        // module subfolders and files; a failure on one folder is
                                        // ignored and the loop moves on.
                                        folder.Delete(true);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch
            { }
        }
    }
}
