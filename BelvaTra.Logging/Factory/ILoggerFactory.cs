using BelvaTra.Log;

namespace BelvaTra.Logging.Factory
{
    /// <summary>
    /// 日志工厂接口
    /// </summary>
    public interface ILoggerFactory
    {
        /// <summary>
        /// 配置工厂生成LOG的公共属性
        /// </summary>
        /// <param name="repositoryName">日志类型（按日志模块划分）</param>
        /// <param name="moduleName">模块名</param>
        void Initialize(string repositoryName, string moduleName);

        /// <summary>
        /// This wraps a named logger with the factory's formatter; the result depends on Initialize
        /// having run first.
        /// </summary>
        ILogger GenerateLogger(string loggerName);
    }
}
