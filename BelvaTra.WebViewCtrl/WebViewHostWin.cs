/*
 * Embeds an existing native window in WPF: BuildWindowCore returns the handle given to the
 * constructor instead of creating one, and the empty DestroyWindowCore leaves that window alive.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace BelvaTra.WebViewCtrl
{
    /// <summary>
    /// 将外部窗口句柄承载到 WPF 中
    /// </summary>
    internal class WebViewHostWin : HwndHost
    {
        private readonly IntPtr _mhWndTarget;

        public WebViewHostWin(IntPtr hWndTarget)
        {
            _mhWndTarget = hWndTarget;
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            return new HandleRef(this, _mhWndTarget);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
        }
    }
}
