/*
 * Code-behind for the mobile login panel, with MobileVM as its data context. It reads the number
 * from the MC control and the code from SmsCodeInput, and shows validation messages through
 * MobileVM.sWarningDesc. Asking for a code starts the 60-second countdown on the view model, then
 * asks LoginProxyService to send the SMS. Logging in sends the same combined number and the typed
 * code to LoginProxyService.LoginMobileAsync. Other handlers open external pages, switch the
 * shared LoginWndVM to the register window, and save the auto-login choice.
 */
using JALVIVIK.MsgMgr.Login.LocalStorage;
using JALVIVIK.MsgMgr.Login.UI;
using BelvaTra.LoginProxy;
using BelvaTra.Protocal.Login;
using BelvaTra.UILibrary.UI;
using System;
using System.Diagnostics;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JALVIVIK.MsgMgr.Login.Mobile
{
    /// <summary>
    /// MobileChildView.xaml 的交互逻辑
    /// </summary>
    public partial class MobileChildView : UserControl
    {
        private readonly MobileVM _vm;

        public MobileChildView()
        {
            InitializeComponent();

            // _vm is kept so that handlers can write sWarningDesc and start the countdown on the
            // same instance the XAML binds to.
            this.DataContext = _vm = new MobileVM();
        }

        private void OnClickClearMobileNumber(object sender, RoutedEventArgs e)
        {
            MC.sMobileText = "";
            SmsCodeInput.Text = "";
        }

        private async void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears any earlier message first, so a message left from an earlier attempt does
                // not stay on screen.
                _vm.sWarningDesc = "";
                var sMobileNum = MC.sMobileText;
                var sCode = SmsCodeInput.Text;
                // Both fields must be non-empty before any network call. Whitespace-only input
                // still passes this check.
                if (string.IsNullOrEmpty(sMobileNum) || string.IsNullOrEmpty(sCode))
                {
                    _vm.sWarningDesc = "手机或验证码不能为空!";
                    return;
                }
                // Exceptions from the call are swallowed by the empty catch, so a failed login
                // gives no message here. Results from the service are only shown through
                // SetWarningDesc.
                await LoginProxyService.Instance.LoginMobileAsync(_getFullMobileNumber(), sCode, "");
            }
            catch { }
        }

        private void UserLicenseTB_Click(object sender, MouseButtonEventArgs e)
        {
            // UseShellExecute lets the shell open the web address with the system's default
            // handler.
            ProcessStartInfo startInfo = new ProcessStartInfo { FileName = "https://blog.example/regulation/index.html", UseShellExecute = true };
            Process.Start(startInfo);
        }

        private void UserPrivacyTB_Click(object sender, MouseButtonEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo { FileName = "https://blog.example/regulation/1811/406047305772.html", UseShellExecute = true };
            Process.Start(startInfo);
        }

        private void OnClickRegister(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both properties on the shared LoginWndVM are set together, to switch from the
                // login panel to the register panel.
                LoginWndVM.Instance.eWndType = LoginWndVM.WndType.Wnd_Register;
                LoginWndVM.Instance.eLoginWndType = LoginWndVM.LoginWndType.Login_Register;
            }
            catch { }
        }

        private void OnAppealClick(object sender, RoutedEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo { FileName = "https://aq.example/p/appeal/appeal.html", UseShellExecute = true };
            Process.Start(startInfo);
        }

        /// <summary>
        /// Lets code outside this view set the message shown on this panel. Any exception from the
        /// setter is ignored.
        /// </summary>
        internal void SetWarningDesc(string sDesc)
        {
            try
            {
                _vm.sWarningDesc = sDesc;
            }
            catch { }
        }

        private string _getFullMobileNumber()
        {
            // Example: a code of "+086" and a number of "13800000000" give "08613800000000". For
            // any other code the leading plus is dropped and "00" is put in front, so "+852" with
            // "12345678" gives "0085212345678".
            var ans = (MC.sCodeText + MC.sMobileText).TrimStart('+');
            if (MC.sCodeText != "+086")
            {
                ans = "00" + ans;
            }
            return ans;
        }
        private void OnClickMobileLoginGetCode(object sender, RoutedEventArgs e)
        {
            _vm.sWarningDesc = "";
            if (string.IsNullOrEmpty(MC.sMobileText))
            {
                _vm.sWarningDesc = "手机号不能为空!";
                return;
            }

            // The countdown starts before the SMS request is sent, whatever that request's
            // outcome. Pressing again restarts the count at 60.
            _vm.StartGetCodeCountDown();
            LoginProxyService.Instance.SendSMS(_getFullMobileNumber());
        }

        private void _onAutoLoginClick(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, and null counts as unchecked.
            var bChecked = this.AutoBtn.IsChecked != null && this.AutoBtn.IsChecked.Value;
            LocalLoginSettings.Instance.SetAutoLogin(bChecked);
        }
    }
}
