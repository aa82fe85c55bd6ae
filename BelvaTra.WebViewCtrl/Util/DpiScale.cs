/*
 * Returns the screen's horizontal DPI as a factor of 96, cached in a static after the first
 * successful read.
 */
using System;
using System.Drawing;

namespace BelvaTra.WebViewCtrl.Util
{
    /// <summary>
    /// 系统 DPI 缩放比例
    /// </summary>
    public class DpiScale
    {
        private static double _dpiVal;

        public static double GetDpiScale()
        {
            try
            {
                if (Math.Abs(_dpiVal) > 0.001f)
                {
                    return _dpiVal;
                }

                // A DPI of 144 gives 1.5; if this throws, 1.0 is returned uncached, so the next
                // call tries again.
                using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    _dpiVal = graphics.DpiX / 96.0f;
                }

                return _dpiVal;
            }
            catch { }

            return 1.0;
        }
    }
}
