/*
 * Shows a third-party login page in a WPF WebBrowser and turns the code the page returns into a
 * login request. ShowThirdWnd sets m_sNavigateUrl before showing the window, and Loaded ends the
 * WinINet session and then loads the page. Script on the page calls IEWebJsCallBack through
 * window.external. Each getCodeBy* method tags the code with a fixed ThirdType and passes it to
 * JsCallTo, which starts LoginProxyService.LoginThirdAsync on the dispatcher and closes the
 * window.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using static BelvaTra.LoginProxy.LoginProxyService;

namespace BelvaTra.LoginProxy.Third
{
    /// <summary>
    /// WPF accepts only COM-visible objects as ObjectForScripting; each public method here becomes
    /// callable from page script.
    /// </summary>
    [ComVisible(true)]
    public class IEWebJsCallBack
    {
        ThirdLoginWnd m_thirdWnd;
        internal IEWebJsCallBack(ThirdLoginWnd pWnd)
        {
            m_thirdWnd = pWnd;
        }

        /// <summary>
        /// The page supplies only an access code, so elriliaCode is sent empty.
        /// </summary>
        public void getCodeByQQ(string code)
        {
            try {
                m_thirdWnd?.JsCallTo(ThirdType.zenterixThirdLoginQQ, code, "");
            }
            catch (Exception ex) { }
        }
        public void getCodeByWeiXin(string code)
        {
            try {
                m_thirdWnd?.JsCallTo(ThirdType.zenterixThirdLoginWX, code, "");
            }
            catch (Exception ex) { }
        }
        public void getCodeByWeiBo(string code)
        {
            try {
                m_thirdWnd?.JsCallTo(ThirdType.zenterixThirdLoginWB, code, "");
            } 
            catch (Exception ex) { }
        }
        public void getCodeByYY(string code)
        {
            try {
                m_thirdWnd?.JsCallTo(ThirdType.zenterixThridLoginYY, code, "");
            }
            catch (Exception ex) { }
        }
    }

    /// <summary>
    /// ThirdLoginWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ThirdLoginWnd : Window
    {
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        internal string m_sNavigateUrl { set; get; } = "";
        public ThirdLoginWnd(ThirdType type)
        {
            InitializeComponent();
            try {
                Loaded += ThirdLoginWnd_Loaded;
                // Set before Loaded navigates, so the script object is already in place when the
                // page first runs.
                webBrowser.ObjectForScripting = new IEWebJsCallBack(this);
            }
            catch { }

        }

        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;


        /// <summary>
        /// DragMove throws unless the left button is down, so the button state is checked first.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// The callback is posted to the window's dispatcher. The login request is started first,
        /// then the window closes, which lets ShowThirdWnd open another window later.
        /// </summary>
        internal void JsCallTo(ThirdType type, string accessCode, string elriliaCode) 
        {
            this.Dispatcher.InvokeAsync(()=> {

                try {
                    LoginProxyService.Instance.LoginThirdAsync(type, accessCode, elriliaCode);
                    Close();
                }
                catch { }
            } );
          
        }

        private void ThirdLoginWnd_Loaded(object sender, RoutedEventArgs e)
        {
            try {
                // INTERNET_OPTION_END_BROWSER_SESSION ends the WinINet session and drops session
                // cookies before the page loads. An empty m_sNavigateUrl makes the Uri constructor
                // throw, and the catch leaves the browser blank.
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
                webBrowser.Navigate(new Uri(m_sNavigateUrl));
            }
            catch { }
        
        }

        private void webBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            try {
                // Reaches the WebBrowser's private ActiveX field by reflection and sets its Silent
                // property, which stops the control from showing dialog boxes such as script
                // errors. If the field is missing or not yet created, the method returns without
                // changes.
                FieldInfo fld = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
                if (fld == null)
                {
                    return;
                }
                object obj = fld.GetValue(webBrowser);
                if (obj == null)
                {
                    return;
                }
                obj.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, obj, new object[] { true });
            }
            catch { }
        }

        private void OnCloseClick(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
