using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Dispatcher;
using BelvaTra.LoginProxy;
using BelvaTra.WebViewCtrl;
using CP.MainFrame.Module.Public.Model;
using JALVIVIK.MsgMgr;
using JALVIVIK.MsgMgr.Login;
using JALVIVIK.MsgMgr.Login.LocalStorage;
using JALVIVIK.MsgMgr.UIWork;

namespace CP.MainFrame
{
    /// <summary>
    /// The main window's content: the home page (a WebViewWindow on the app's home address), the
    /// login window while no user is logged in, and the handlers of the title bar's messages
    /// (return home, feedback, about, settings).
    /// </summary>
    public class FrameLayout : UserControl
    {
        private readonly WebViewWindow _home = new WebViewWindow { Url = MsgServer.AppConfig.home_url };

        public FrameLayout()
        {
            Content = _home;
            UIDispatcher.Instance.Register(typeof(ShowGameDetail).FullName, OnShowGameDetail);
            UIDispatcher.Instance.Register(typeof(ShowFeedbackReq).FullName, OnShowFeedback);
            UIDispatcher.Instance.Register(typeof(SettingsOperationReq).FullName, OnSettingsOperation);
            Loaded += OnLoaded;
        }

        /// <summary>
        /// With auto-login on and a user who logged in before, that user is logged in again;
        /// otherwise, or when that fails, the login window opens.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;
            if (CenterInfo.Instance.lUid != 0)
            {
                return;
            }
            var settings = LocalLoginSettings.Instance;
            if (settings.bAutoLogin && settings.lLastUid != 0)
            {
                // Only the answer to this credit login counts, whichever it is.
                Action<string, string> onFailed = null;
                Action<string, string, string, string> onSuccess = null;
                onFailed = (loginType, description) =>
                {
                    onSuccess(null, null, null, null);
                    Dispatcher.BeginInvoke(new Action(ShowLogin));
                };
                onSuccess = (loginType, udbId, authId, uid) =>
                {
                    LoginProxyService.Instance.OnCallFailed -= onFailed;
                    LoginProxyService.Instance.OnCallSuccess -= onSuccess;
                };
                LoginProxyService.Instance.OnCallFailed += onFailed;
                LoginProxyService.Instance.OnCallSuccess += onSuccess;
                LoginProxyService.Instance.LoginCreditAsync((ulong)settings.lLastUid, settings.sLastLoginType);
                return;
            }
            ShowLogin();
        }

        private void ShowLogin()
        {
            if (CenterInfo.Instance.lUid == 0)
            {
                new LoginWindow { Owner = Window.GetWindow(this) }.ShowDialog();
            }
        }

        private void OnShowGameDetail(object obj)
        {
            Content = _home;
            _home.Navigate(MsgServer.AppConfig.home_url);
        }

        private void OnShowFeedback(object obj)
        {
            string feedbackId = DateTime.Now.ToString("yyyyMMddHHmmss");
            MsgServer.Instance.LogUpload?.UploadAllLog(feedbackId);
            MessageBox.Show(Window.GetWindow(this), $"日志已提交，反馈编号：{feedbackId}", "反馈");
        }

        private void OnSettingsOperation(object obj)
        {
            if (((SettingsOperationReq)obj).Type == SettingsOperateType.AboutUI)
            {
                MessageBox.Show(Window.GetWindow(this), $"版本：v{CenterInfo.Instance.sAppVersion}", "关于");
            }
            else
            {
                new SettingsWindow { Owner = Window.GetWindow(this) }.ShowDialog();
            }
        }
    }
}
