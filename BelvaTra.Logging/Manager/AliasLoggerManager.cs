/*
 * Maps each log record to an alias and caches one ILogger per alias, built once by the factory
 * handed to Initialize. RedirectModule and RedirectClass fill the two lookup tables that GetAlias
 * consults. Until Initialize runs, GetLogger returns null.
 */
using BelvaTra.Log;
using BelvaTra.Logging.Factory;
using System.Collections.Concurrent;

namespace BelvaTra.Logging.Manager
{
    /// <summary>
    /// Picks the logger by alias: the record's own alias, else the alias its class or module was
    /// redirected to, else the calling assembly's name. One logger (one file) per alias.
    /// </summary>
    public class AliasLoggerManager : ILoggerManager
    {
        private const string DefaultAlias = "default";
        private readonly ConcurrentDictionary<string, ILogger> _loggers = new ConcurrentDictionary<string, ILogger>();
        private readonly ConcurrentDictionary<string, string> _moduleAliases = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, string> _classAliases = new ConcurrentDictionary<string, string>();
        private ILoggerFactory _loggerFactory;

        public void Initialize(ILoggerFactory loggerFactory)
        {
            _loggerFactory = loggerFactory;
        }

        public void RedirectModule(string moduleName, string alias)
        {
            _moduleAliases[moduleName] = alias;
        }

        public void RedirectClass(string className, string alias)
        {
            _classAliases[className] = alias;
        }

        public ILogger GetLogger(LogRecord logRecord)
        {
            if (_loggerFactory == null || logRecord == null)
            {
                return null;
            }
            // When threads race, GetOrAdd may call the factory more than once for the same alias,
            // but only one result is kept and returned to all of them.
            return _loggers.GetOrAdd(GetAlias(logRecord), alias => _loggerFactory.GenerateLogger(alias));
        }

        /// <summary>
        /// Precedence runs: explicit alias, then a class redirect keyed by full type name, then a
        /// module redirect keyed by assembly name, then the assembly name itself. Example: a frame
        /// in type A.B from assembly Foo, with only Foo redirected to "net", gives "net". A record
        /// with no frame or no declaring type goes to "default".
        /// </summary>
        private string GetAlias(LogRecord logRecord)
        {
            if (!string.IsNullOrEmpty(logRecord.Alias))
            {
                return logRecord.Alias;
            }
            var type = logRecord.StackFrame?.GetMethod()?.DeclaringType;
            if (type == null)
            {
                return DefaultAlias;
            }
            string module = type.Assembly.GetName().Name;
            if (type.FullName != null && _classAliases.TryGetValue(type.FullName, out var classAlias))
            {
                return classAlias;
            }
            return _moduleAliases.TryGetValue(module, out var moduleAlias) ? moduleAlias : module;
        }
    }
}
