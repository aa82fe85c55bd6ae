/*
 * Hosts a verification web page and relays its script callbacks back to the login flow.
 * LoginProxyService creates the window, calls InitUrl with a title, the decoded page address and
 * an owner, sets ActEventNext and shows the window modally; Loaded then sets the title and
 * navigates. Page script calls VerifyWebJsCallObject through window.external, and that object
 * raises plain delegates the window subscribed to in its constructor. A close request from the
 * page closes the window. A response that parses with a pageType and a non-empty authId goes to
 * ActEventNext, which replays the last login.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelvaTra.LoginProxy.Verify
{
    /// <summary>
    /// UrlVerifyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UrlVerifyWindow : Window
    {
        private VerifyWebJsCallObject verifyWebJs;
        public Action<string, string> ActEventNext { set; get; }
        private string m_sVerifyUrl = "";
        /// <summary>
        /// Default title; InitUrl replaces it with whatever it is given, even an empty string.
        /// </summary>
        private string m_sTitleName = "提示";
        public UrlVerifyWindow()
        {
            InitializeComponent();
            try
            {
                // Handlers are attached before the object is exposed to script, so no callback
                // arrives without a subscriber.
                verifyWebJs = new VerifyWebJsCallObject();
                verifyWebJs.EventPageClose += OnEventPageClose;
                verifyWebJs.EventPageSizeChange += OnEventPageSizeChange;
                verifyWebJs.EventNextAction += OnEventNextAction;
                verifyWebJs.EventH5Login += OnEventH5Login;

                VerifyWeb.ObjectForScripting = verifyWebJs;
            }
            catch { }

            Loaded += UrlVerifyWindow_Loaded;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch { }
        }

        private void OnEventH5Login(string data)
        {
            try {

            }
            catch { }
        }
        /// <summary>
        /// Runs synchronously inside the script callback; LoginProxyService's OnEventNext only
        /// queues the replay, so the page call returns quickly.
        /// </summary>
        private void OnEventNextAction(string authId, string pageType)
        {
            try {
                ActEventNext?.Invoke(authId, pageType);
            }
            catch { }
        }

        private void OnEventPageSizeChange(int width, int height)
        {
            try {

            }
            catch { }
        }

        private void OnEventPageClose()
        {
            try {
                // Deferred through the dispatcher so that Close runs after the script call into
                // this window has returned.
                this.Dispatcher.InvokeAsync(() => {
                    try {
                
                        this.Close();
                    }
                    catch { }
                } );
            }
            catch { }
        }

        /// <summary>
        /// Must be called before the window loads, because Loaded reads the title and URL; a null
        /// parent leaves the window unowned.
        /// </summary>
        public void InitUrl(string sTitle, string sUrl, Window parent)
        {      
            m_sTitleName = sTitle;
            m_sVerifyUrl = sUrl;
            this.Owner = parent;
        }

        
        private void UrlVerifyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try {
                TitleLabel.Content = m_sTitleName;
                // An empty or malformed URL makes the Uri constructor throw, and the catch leaves
                // the page blank.
                VerifyWeb.Navigate(new Uri(m_sVerifyUrl));
            }
            catch { }
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            try {
                Close();
            }
            catch { }
        }

    }

    /// <summary>
    /// 人机验证组件
    /// </summary>
    [ComVisible(true)]
    public class VerifyWebJsCallObject
    {
        /// <summary>
        /// Raised when the page asks to close; the window closes itself in response.
        /// </summary>
        public Action EventPageClose;
        public Action<int, int> EventPageSizeChange;
        // next verify pagetype authId
        public Action<string, string> EventNextAction;

        public Action<string> EventH5Login;


        /// <summary>
        /// Forwards the raw string to EventH5Login unchanged.
        /// </summary>
        public void HYUDBMSDKCallback(string data)
        {
            try {
                EventH5Login?.Invoke(data);
            }
            catch { }

        }

        /// <summary>
        /// For example, {"pageType":"p","param":{"data":{"authId":"a1"}}} raises
        /// EventNextAction("a1", "p"). A missing pageType or an empty authId sends nothing, and
        /// malformed or null JSON ends in an exception that the catch swallows.
        /// </summary>
        public void HYUDBVerifySDKCallback(string response)
        {
            try {
                VerifyResponse verifyData = JsonConvert.DeserializeObject<VerifyResponse>(response);
                if (verifyData.IsValid())
                {
                    EventNextAction?.Invoke(verifyData.param.data.authId, verifyData.pageType);
                }
            }
            catch { }
        }

        public void HYUDBUpgradeClose()
        {
            try {
                EventPageClose?.Invoke();
            }
            catch { }
        }

        public void HYUDBPageSizeChange(int width, int height)
        {
            try {
                EventPageSizeChange?.Invoke(width, height);
            }
            catch { }
        }

        #region 数据定义
        internal class VerifyData
        {
            public int nextAction { set; get; }
            public string nextAuthUrl { set; get; }
            public string sceneName { set; get; }
            public string authId { set; get; }
            public bool verifySuccess { set; get; }
            /// <summary>
            /// Valid when authId is non-empty; that value is forwarded as the replay's authId.
            /// </summary>
            public bool IsValid()
            {
                return string.IsNullOrEmpty(this.authId) == false;
            }
        }
        internal class VerifyResponseParam
        {
            public string version { set; get; }
            public string context { set; get; }
            public int requestId { set; get; }
            public int returnCode { set; get; }
            public string message { set; get; }
            public string description { set; get; }
            public VerifyData data { set; get; }
            public bool IsValid()
            {
                // A missing data object counts as invalid.
                return this.data?.IsValid() ?? false;
            }

        }
        internal class VerifyResponse
        {
            public string eventType { set; get; }
            public string code { set; get; }
            public string pageType { set; get; }
            public VerifyResponseParam param { set; get; }
            /// <summary>
            /// Requires both a non-empty pageType and valid param data, because both values are
            /// forwarded.
            /// </summary>
            public bool IsValid()
            {
                if (string.IsNullOrEmpty(pageType))
                {
                    return false;
                }

                return this.param?.IsValid() ?? false;
            }

        }
        #endregion
    }

}
