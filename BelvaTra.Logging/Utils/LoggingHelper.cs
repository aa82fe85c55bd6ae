/*
 * Builds a readable caller name from a stack frame for log lines.
 */
using System.Diagnostics;
using System.IO;

namespace BelvaTra.Logging.Utils
{
    public static class LoggingHelper
    {
        /// <summary>
        /// "Namespace.Class::Method", with "(File.cs:line)" when asked for and known.
        /// </summary>
        public static string GetFunctionName(StackFrame stackFrame, bool needFileInfo)
        {
            var method = stackFrame?.GetMethod();
            if (method == null)
            {
                return "";
            }
            string name = $"{method.DeclaringType?.FullName}::{method.Name}";
            if (needFileInfo && !string.IsNullOrEmpty(stackFrame.GetFileName()))
            {
                name += $"({Path.GetFileName(stackFrame.GetFileName())}:{stackFrame.GetFileLineNumber()})";
            }
            return name;
        }
    }
}
