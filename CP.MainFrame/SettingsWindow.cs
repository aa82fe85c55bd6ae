/*
 * Builds a fixed-size settings dialog in code, holding a single auto-login checkbox wired by hand
 * to LocalLoginSettings.
 */
using System.Windows;
using System.Windows.Controls;
using JALVIVIK.MsgMgr.Login.LocalStorage;

namespace CP.MainFrame
{
    /// <summary>
    /// The smallest settings window: its one choice is auto-login.
    /// </summary>
    public class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            Title = "设置";
            Width = 320;
            Height = 180;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var autoLogin = new CheckBox { Content = "自动登录", IsChecked = LocalLoginSettings.Instance.bAutoLogin };
            // Each click saves immediately; there is no OK or Cancel. FrameLayout's auto-login
            // check and LoginWindow read the stored value.
            autoLogin.Click += (s, e) => LocalLoginSettings.Instance.SetAutoLogin(autoLogin.IsChecked == true);
            Content = new StackPanel { Margin = new Thickness(16), Children = { autoLogin } };
        }
    }
}
