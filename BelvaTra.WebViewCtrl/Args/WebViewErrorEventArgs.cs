/*
 * Routed event arguments describing a failure: a WebViewErrorType category, a message and an
 * optional exception, all set after construction because the constructor only forwards the routed
 * event and source.
 */
using System;
using System.Windows;
using BelvaTra.WebViewCtrl.Enum;

namespace BelvaTra.WebViewCtrl.Args
{
    public class WebViewErrorEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public WebViewErrorEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        { }

        /// <summary>
        /// 错误类型
        /// </summary>
        public WebViewErrorType ErrorType { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 错误异常
        /// </summary>
        public Exception Exception { get; set; }
    }
}
