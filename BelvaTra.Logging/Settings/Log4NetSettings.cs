using BelvaTra.Log;
using BelvaTra.Logging.Manager;
using System.Diagnostics;

namespace BelvaTra.Logging.Settings
{
    /// <summary>
    /// Sends the logs of the frame's module or class to another alias, that is another file.
    /// </summary>
    public class Log4NetSettings : ILogSettings
    {
        public AliasLoggerManager LoggerManager { get; set; }

        public void RedirectModuleLog(StackFrame stackFrame, string newModuleName)
        {
            var type = stackFrame?.GetMethod()?.DeclaringType;
            if (type != null)
            {
                LoggerManager?.RedirectModule(type.Assembly.GetName().Name, newModuleName);
            }
        }

        public void RedirectClassLog(StackFrame stackFrame, string newModuleName)
        {
            var type = stackFrame?.GetMethod()?.DeclaringType;
            if (type?.FullName != null)
            {
                LoggerManager?.RedirectClass(type.FullName, newModuleName);
            }
        }
    }
}
