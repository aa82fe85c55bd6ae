using System.Windows;

namespace BelvaTra.WebViewCtrl.Args
{
    /// <summary>
    /// 导航事件参数
    /// </summary>
    public class NavigateToUrlEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// 创建一个导航事件
        /// </summary>
        public NavigateToUrlEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {}

        /// <summary>
        /// 网页地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 是否取消导航
        /// </summary>
        public bool CancelNavigate { get; set; }
    }
}
