/*
 * Hosts the login flow in a fixed-size dialog. It swaps between two child views when the shared
 * LoginWndVM changes, routes login failures to the view on screen, and on success stores the user
 * for auto-login and closes. Its handlers hang on long-lived singletons, so Closed removes each
 * one, and every UI change goes through Dispatcher.BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Windows;
using BelvaTra.LoginProxy;
using BelvaTra.Protocal.Login;
using JALVIVIK.MsgMgr.Login.LocalStorage;
using JALVIVIK.MsgMgr.Login.Mobile;
using JALVIVIK.MsgMgr.Login.Register;

namespace JALVIVIK.MsgMgr.Login
{
    /// <summary>
    /// Shows the mobile-login or the register view as LoginWndVM says, puts a failed result under
    /// the shown view and closes once a login succeeds.
    /// </summary>
    public class LoginWindow : Window
    {
        private readonly MobileChildView _mobileView = new MobileChildView();
        private readonly RegisterChildView _registerView = new RegisterChildView();

        public LoginWindow()
        {
            Title = "登录";
            Width = 380;
            Height = 480;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The checkbox starts from the stored choice; this class never writes it back.
            _mobileView.AutoBtn.IsChecked = LocalLoginSettings.Instance.bAutoLogin;
            ShowView();

            LoginWndVM.Instance.PropertyChanged += OnWndTypeChanged;
            LoginProxyService.Instance.OnCallFailed += OnCallFailed;
            LoginProxyService.Instance.OnCallSuccess += OnCallSuccess;
            Closed += (s, e) =>
            {
                LoginWndVM.Instance.PropertyChanged -= OnWndTypeChanged;
                LoginProxyService.Instance.OnCallFailed -= OnCallFailed;
                LoginProxyService.Instance.OnCallSuccess -= OnCallSuccess;
            };
            LoginProxyService.Instance.SetLoginWndData(this, Title);
        }

        private void ShowView()
        {
            Content = LoginWndVM.Instance.eWndType == LoginWndVM.WndType.Wnd_Register ? _registerView : _mobileView;
        }

        private void OnWndTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(ShowView));
        }

        private void OnCallFailed(string loginType, string description)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The text goes to whichever view is on screen when the dispatched action runs,
                // not when the failure was raised.
                if (Content == _registerView)
                {
                    _registerView.SetWarningDesc(description);
                }
                else
                {
                    _mobileView.SetWarningDesc(description);
                }
            }));
        }

        private void OnCallSuccess(string loginType, string udbId, string authId, string uid)
        {
            // An id that does not parse leaves lastUid at 0, which FrameLayout's auto-login check
            // treats as no last user. The login is saved before closing, so the next start can log
            // this user in again.
            ulong.TryParse(udbId, out ulong lastUid);
            LocalLoginSettings.Instance.SetLastLogin((long)lastUid, loginType);
            Dispatcher.BeginInvoke(new Action(Close));
        }
    }
}
