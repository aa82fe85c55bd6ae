/*
 * Holds, in one shared instance, which view the login window shows. Changes are raised through
 * ViewModelBase.Set, which stays silent when the new value equals the old.
 */
using BelvaTra.UILibrary.Helper;

namespace BelvaTra.Protocal.Login
{
    /// <summary>
    /// Which view the login window shows: the mobile login or the register view.
    /// </summary>
    public class LoginWndVM : ViewModelBase
    {
        public enum WndType
        {
            Wnd_Login,
            Wnd_Register,
        }

        public enum LoginWndType
        {
            Login_Account,
            Login_Register,
        }

        /// <summary>
        /// Outlives every window, so LoginWindow subscribes here on creation and must remove its
        /// handler on close, as it does in its Closed handler.
        /// </summary>
        public static LoginWndVM Instance { get; } = new LoginWndVM();

        private WndType _eWndType = WndType.Wnd_Login;
        public WndType eWndType
        {
            get { return _eWndType; }
            set { this.Set(nameof(eWndType), ref _eWndType, value); }
        }

        private LoginWndType _eLoginWndType = LoginWndType.Login_Account;
        public LoginWndType eLoginWndType
        {
            get { return _eLoginWndType; }
            set { this.Set(nameof(eLoginWndType), ref _eLoginWndType, value); }
        }
    }
}
