/*
 * Routed event arguments that carry a page URL in a settable Url property, beside the routed event
 * and source given to the constructor.
 */
using System.Windows;

namespace BelvaTra.WebViewCtrl.Args
{
    public class DocumentReadyEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// 事件参数初始化
        /// </summary>
        public DocumentReadyEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {}

        /// <summary>
        /// 当前页面 Url
        /// </summary>
        public string Url { get; set; }
    }
}
