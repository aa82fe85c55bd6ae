using System;
using System.Windows;

namespace BelvaTra.WebViewCtrl.Args
{
    /// <summary>
    /// 返回一个窗口正在创建的句柄参数
    /// </summary>
    public class WindowCreateEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// 事件参数初始化
        /// </summary>
        public WindowCreateEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        { }

        /// <summary>
        /// 窗口的句柄
        /// </summary>
        public IntPtr WebViewWindowHandle { get; set; }
    }
}
