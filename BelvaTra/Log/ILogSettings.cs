using System.Diagnostics;

namespace BelvaTra.Log
{
    /// <summary>
    /// 日志设置（调用堆栈前缀）
    /// </summary>
    public interface ILogSettings
    {
        /// <summary>
        /// 修改模块名
        /// </summary>
        /// <param name="stackFrame"></param>
        /// <param name="newModuleName"></param>
        void RedirectModuleLog(StackFrame stackFrame, string newModuleName);
        /// <summary>
        /// 修改类名
        /// </summary>
        /// <param name="stackFrame"></param>
        /// <param name="newModuleName"></param>
        void RedirectClassLog(StackFrame stackFrame, string newModuleName);
    }
}
