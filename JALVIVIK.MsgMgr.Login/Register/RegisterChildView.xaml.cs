/*
 * Code-behind for the register panel, with RegisterVM as its data context. It works the same way
 * as MobileChildView but also reads a password from txPassword. Asking for a code starts the
 * countdown and then calls RegisterSendSMS. Registering sends the number, the code and the
 * password to LoginProxyService.Register. The back handler switches the shared LoginWndVM to the
 * account login window.
 */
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

namespace JALVIVIK.MsgMgr.Login.Register
{
    /// <summary>
    /// RegisterChildView.xaml 的交互逻辑
    /// </summary>
    public partial class RegisterChildView : UserControl
    {
        private readonly RegisterVM _vm;

        public RegisterChildView()
        {
            InitializeComponent();

            // _vm is kept so that handlers write messages and start the countdown on the same
            // instance the XAML binds to.
            this.DataContext = _vm = new RegisterVM();
        }

        // 清空手机号
        private void OnClickClearMobileNumber(object sender, RoutedEventArgs e)
        {
            MC.sMobileText = "";
            SmsCodeInput.Text = "";
            // The password is cleared here too, so after a clear every field must be filled in
            // again.
            this.txPassword.Password = "";
        }

        private async void RegisterBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _vm.sWarningDesc = "";
                var sMobileNum = MC.sMobileText;
                var sCode = SmsCodeInput.Text;
                var sPassword = txPassword.Password;
                // All three fields must be non-empty before any network call. Whitespace-only
                // input still passes this check.
                if (string.IsNullOrEmpty(sMobileNum) || string.IsNullOrEmpty(sCode) || string.IsNullOrEmpty(sPassword))
                {
                    _vm.sWarningDesc = "手机、验证码或密码不能为空!";
                    return;
                }
                // Exceptions are swallowed by the empty catch, so a failed registration shows no
                // message from this handler. Messages from elsewhere come in through
                // SetWarningDesc.
                await LoginProxyService.Instance.Register(_getFullMobileNumber(), sCode, sPassword);
            }
            catch { }
        }

        internal void SetWarningDesc(string sDesc)
        {
            try
            {
                _vm.sWarningDesc = sDesc;
            }
            catch { }
        }

        private void OnClickBackLogin(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both properties on the shared LoginWndVM are set together, to leave the register
                // window for the account login window.
                LoginWndVM.Instance.eWndType = LoginWndVM.WndType.Wnd_Login;
                LoginWndVM.Instance.eLoginWndType = LoginWndVM.LoginWndType.Login_Account;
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

        private string _getFullMobileNumber()
        {
            // Builds the number the same way as MobileChildView: "+086" plus "13800000000" gives
            // "08613800000000", while "+852" plus "12345678" gives "0085212345678".
            var ans = (MC.sCodeText + MC.sMobileText).TrimStart('+');
            if (MC.sCodeText != "+086")
            {
                ans = "00" + ans;
            }
            return ans;
        }
        private void OnClickRegisterLoginGetCode(object sender, RoutedEventArgs e)
        {
            _vm.sWarningDesc = "";
            if (string.IsNullOrEmpty(MC.sMobileText))
            {
                _vm.sWarningDesc = "手机号不能为空!";
                return;
            }

            // The countdown starts before RegisterSendSMS is called, whatever that call's outcome.
            // Pressing again resets the count to 60.
            _vm.StartGetCodeCountDown();
            LoginProxyService.Instance.RegisterSendSMS(_getFullMobileNumber());
        }

        private void OnAppealClick(object sender, RoutedEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo { FileName = "https://aq.example/p/appeal/appeal.html", UseShellExecute = true };
            Process.Start(startInfo);
        }
    }
}
