using BelvaTra.Dispatcher;
using System.Collections.Concurrent;

namespace BelvaTra.Report
{
    /// <summary>
    /// 耗时统计的时间点类型
    /// </summary>
    public enum TickTimeType
    {
        /// <summary>
        /// 跳过坐标点
        /// </summary>
        None,
        /// <summary>
        /// 开始时间点
        /// </summary>
        Begin,
        /// <summary>
        /// 结束时间点
        /// </summary>
        End
    }
}
