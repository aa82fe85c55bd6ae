/*
 * Two one-way WPF value converters turn the seconds left on the verification-code countdown into
 * the get-code button's look. CountDownToForeground picks the button's brush, and CountDownToText
 * picks its caption. Both read the bound value as an integer, treat any positive count as a
 * running countdown, and fall back to the idle state when the value is null or does not parse.
 */
using JALVIVIK.MsgMgr.Login.LocalStorage;
using JALVIVIK.MsgMgr.Login.UI;
using BelvaTra.LoginProxy;
using BelvaTra.Protocal.Login;
using BelvaTra.UILibrary.UI;
using System;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace JALVIVIK.MsgMgr.Login.Mobile
{
    // 获取验证码按钮
    class CountDownToForeground : IValueConverter
    {
        /// <summary>
        /// Shown while no countdown is running. DisableBrush is shown while seconds remain. Both
        /// brushes are static, so every use of the converter shares the same two instances.
        /// </summary>
        private static readonly SolidColorBrush NormalBrush = new SolidColorBrush(Color.FromArgb(0XFF, 0X37, 0X9A, 0XF4));
        private static readonly SolidColorBrush DisableBrush = new SolidColorBrush(Color.FromArgb(0XFF, 0X5A, 0X6C, 0X72));
        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // int.Parse throws on text that is not an integer. The empty catch then drops
                    // to the idle brush below, so a bad value never reaches the binding as an
                    // error.
                    var seconds = int.Parse(value.ToString());
                    return seconds > 0 ? DisableBrush : NormalBrush;
                }
            }
            catch (Exception) { }
            return NormalBrush;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding back from the brush to a count is not supported, so these bindings must stay
            // one-way.
            return null;
        }
    }
    class CountDownToText : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    var seconds = int.Parse(value.ToString());
                    // For a bound value of 42, the caption becomes "重新获取(42)". A value of 0 or
                    // less gives the plain "获取验证码" caption.
                    return seconds > 0 ? "重新获取(" + value.ToString() + ")" : "获取验证码";
                }
            }
            catch (Exception) { }
            return "获取验证码";
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
