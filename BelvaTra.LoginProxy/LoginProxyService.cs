/*
 * Wraps ElriliaLogin.LoginWrapper in a process-wide singleton that the UI calls for account,
 * mobile, credit, anonymous and third-party logins and for registration. Login, anonymous and
 * registration requests go through a one-thread SchedulerBase, so they run on the thread that
 * created the wrapper, one at a time, in the order they were queued. Logout, the getters and the
 * SMS calls instead reach the wrapper directly on the caller's thread. SDK callbacks are re-raised
 * as this class's OnCall* events. When the SDK asks for a verification page, a UrlVerifyWindow
 * opens on the UI thread, and a successful check replays the last stored login through
 * ActLastLogin.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using BelvaTra.LoginProxy.Utils;
using BelvaTra.LoginProxy.Third;
using BelvaTra.LoginProxy.Verify;
using Newtonsoft.Json.Linq;

namespace BelvaTra.LoginProxy
{
    internal class LastLoginParams
    {
    }

    public class LoginProxyService
    {
        /// <summary>
        /// Names the login route. The value is cast to int for SendThirdLoginRequest, so
        /// zenterixThirdLoginQQ is sent as 4 and zenterixThridLoginYY as 20. ShowThirdWnd uses it
        /// to pick a page URL, and zenterixAccountLogin has no URL there.
        /// </summary>
        public enum ThirdType
        {
            zenterixAccountLogin = -1,

            zenterixThirdLoginGG = 0,
            zenterixThirdLoginFB = 1,
            zenterixThirdLoginTW = 2,
            zenterixThirdLoginWX = 3,
            zenterixThirdLoginQQ = 4,
            zenterixThirdLoginWB = 5,

            zenterixThridLoginYY = 20

        }

        /// <summary>
        /// Holds the latest verification window: set when a jump event opens one, and cleared by
        /// that window's Closed handler.
        /// </summary>
        private BelvaTra.LoginProxy.Verify.UrlVerifyWindow m_urlVerifyWnd;

        // 账号登录结果回调
        public event Action<string, string, string, string> OnCallSuccess;

        // 登录错误回调
        public event Action<string, string> OnCallFailed;

        /// <summary>
        /// Raised by Logout right after the SDK logout call returns, and also when no wrapper
        /// exists.
        /// </summary>
        public event Action OnCallLogout;

        // 匿名登录回调
        public event Action<long> OnCallAnonymous;

        /// <summary>
        /// Created eagerly on first use of the class; with the constructor private, Instance is the
        /// only way to reach it.
        /// </summary>
        private static LoginProxyService g_loginProxy = new LoginProxyService();

        /// <summary>
        /// One background worker thread. Every queued SDK call runs on it, strictly one after
        /// another in queue order, because SchedulerBase never runs a task inline.
        /// </summary>
        private BelvaTra.LoginProxy.Utils.SchedulerBase taskScheduler = new Utils.SchedulerBase(1, System.Threading.ThreadPriority.Normal);
               
        private ElriliaLogin.LoginWrapper loginWrapper;

        /// <summary>
        /// Owner and title for verification windows, stored by SetLoginWndData and read each time a
        /// jump event opens one. If they were never set, the owner is null and the title is empty.
        /// </summary>
        private System.Windows.Window m_parentWnd;

        private string m_sVerifyTitleName = "";

        /// <summary>
        /// Replays the last account or third-party login. Only LoginAsync(user, pwd) and
        /// LoginThirdAsync set it, and OnEventNext runs it with the authId and pageType that the
        /// verification page returned.
        /// </summary>
        private Action<string, string> ActLastLogin;

        /// <summary>
        /// ShowThirdWnd hands these page URLs to ThirdLoginWnd by ThirdType; a new value affects
        /// only windows opened after the change.
        /// </summary>
        public string QQNavigateUrl { set; get; } = "https://www.live-portal.example/act/thirdLogin/qqLogin/?type=code";
        public string WXNavigateUrl { set; get; } = "https://www.live-portal.example/act/thirdLogin/weixinLogin/";
        public string WBNavigateUrl { set; get; } = "https://www.live-portal.example/act/thirdLogin/weiboLogin/";
        public string YYNavigateUrl { set; get; } = "https://www.live-portal.example/act/thirdLogin/yyLogin/index.html";
        public string FBNavigateUrl { set; get; } = "https://www.live-portal.example/act/thirdLogin/qqLogin/?type=code";
        public string GGNavigateUrl { set; get; } = "https://www.live-portal.example/act/thirdLogin/qqLogin/?type=code";
        public string TWNavigateUrl { set; get; } = "https://www.live-portal.example/act/thirdLogin/qqLogin/?type=code";


        //-------------------- 三方登录
        private ThirdLoginWnd thirdWnd;

        private LoginProxyService()
        {          
        }

        public static LoginProxyService Instance
        {
            get
            {
                return g_loginProxy;
            }
        }

        /// <summary>
        /// Set from the SDK's anonymous-login result just before OnCallAnonymous is raised; it is 0
        /// when that uid does not parse.
        /// </summary>
        public long m_lAnonymousUid { get; set; }
        public long m_lUid { get; set; }

        public int MyProperty { get; set; }

        /// <summary>
        /// Must complete before any login call; until it does, loginWrapper is null and every call
        /// through it silently does nothing. If the SDK fails to start, it stays null and the
        /// returned task faults.
        /// </summary>
        public async Task InitAsync(string sVer,string sId, string sKey,bool bHome, bool bDevEnv)
        {
            // 初始化登录组件
            await Task.Factory.StartNew(()=> {

                try
                {
                    // Built on the scheduler thread, the same thread that every queued request
                    // later runs on.
                    loginWrapper = new ElriliaLogin.LoginWrapper();

                    loginWrapper.InitWrapper(sVer,sId, sKey, bHome, bDevEnv);

                    // Handlers are attached only after InitWrapper has returned without throwing.
                    loginWrapper.OnAnonymousLoginFinish += LoginWrapper_OnAnonymousLoginFinish;

                    loginWrapper.OnLoginSuccess += LoginWrapper_OnLoginSuccess;
                    loginWrapper.OnLoginFailed += LoginWrapper_OnLoginFailed;
                    loginWrapper.OnJumpUrl += LoginWrapper_OnJumpUrl;
                    loginWrapper.OnRegisterFailed += LoginWrapper_OnRegisterFailed;
                    loginWrapper.OnSendSmsFailed += LoginWrapper_OnSendSmsFailed;
                }
                catch
                {
                    loginWrapper = null;
                    throw;
                }

            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);
        }

        /// <summary>
        /// Handles the SDK's request to show a verification page. The url arrives Base64-encoded
        /// and is decoded as UTF-8 to get the page address. A string that is not valid Base64
        /// throws, the exception is swallowed, and no window opens.
        /// </summary>
        private void LoginWrapper_OnJumpUrl(int action, int strategy, string sDesc, string url)
        {        
            string sJumpUrl;
            try
            {
                sJumpUrl ="";
                var byData = Convert.FromBase64String(url);
                sJumpUrl = System.Text.Encoding.GetEncoding("utf-8").GetString(byData);

                // WPF windows must be created on the dispatcher thread, so the window is built
                // there. InvokeAsync returns at once, so this handler does not wait, while
                // ShowDialog blocks the posted callback until the window closes.
                Application.Current.Dispatcher.InvokeAsync(() => { 
                    try {
                        m_urlVerifyWnd = new Verify.UrlVerifyWindow();
                        // Cleared on close so that m_urlVerifyWnd does not keep pointing at a
                        // closed window.
                        m_urlVerifyWnd.Closed += OnUrlVerifyCloseVerify;
                        m_urlVerifyWnd.InitUrl(m_sVerifyTitleName, sJumpUrl, m_parentWnd);
                    
                        // A successful check in the page reaches OnEventNext through this action.
                        m_urlVerifyWnd.ActEventNext = OnEventNext;
                        m_urlVerifyWnd.ShowDialog();
                    }  
                    catch { }
                }
                );

            }
            catch { }
        }

        // 拉验证
        private void OnEventNext(string authId, string pageType)
        {
            try {
              
                // Queued on the SDK thread like a fresh login, so the replay runs after any
                // request already waiting. If neither LoginAsync(user, pwd) nor LoginThirdAsync
                // has run, ActLastLogin is null and nothing is sent.
                Task.Factory.StartNew(() => {
                    try {
                        ActLastLogin?.Invoke(authId, pageType);
                    }
                    catch { }

                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);

            }
            catch { }
        }

        private void OnUrlVerifyCloseVerify(object sender, EventArgs e)
        {
            try {
                m_urlVerifyWnd = null;
            }
            catch { }
        }

        /// <summary>
        /// Stores the owner and title for later verification windows. Call it before any login that
        /// may need verification, because the values are read only when the jump event fires.
        /// </summary>
        public void SetLoginWndData(System.Windows.Window parent, string sTitle)
        {
            try {
                m_parentWnd = parent;
                m_sVerifyTitleName = sTitle;
            }
            catch { }
        }

        /// <summary>
        /// Fire-and-forget: the request is only queued, and the resulting uid arrives later through
        /// OnCallAnonymous.
        /// </summary>
        public void LoginAnonymousAsync()
        {
            Task.Factory.StartNew(()=> {
                try {
                    loginWrapper?.SendAnonymousRequest();
                }
                catch { }
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);
        }

        /// <summary>
        /// The awaited task completes once the request has been handed to the SDK on the scheduler
        /// thread; the login result comes later through OnCallSuccess or OnCallFailed.
        /// </summary>
        public async Task LoginAsync(string sUser, string sPwd)
        {
            await Task.Factory.StartNew(()=> {

                try {

                    // Stored before sending so that a verification request raised for this login
                    // can replay it. The replay resends the same user and password and ignores
                    // authid and pagetype.
                    ActLastLogin = delegate (string authid, string pagetype)
                    {                       
                        loginWrapper?.SendLoginRequest(sUser, sPwd);
                    };

                    loginWrapper?.SendLoginRequest(sUser, sPwd);

                }
                catch { }

            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);

        }

        /// <summary>
        /// Registration failures come back through OnCallFailed with the type "UP_Register".
        /// </summary>
        public async Task Register(string sMob, string sSms, string sPwd)
        {
            await Task.Factory.StartNew(()=> {

                try {
                    loginWrapper?.Register(sMob, sSms, sPwd);
                }
                catch { }
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);
        }

        /// <summary>
        /// Runs on the caller's thread rather than through the SDK queue, so it does not wait
        /// behind queued requests.
        /// </summary>
        public void RegisterSendSMS(string sMob)
        {
            try {

                loginWrapper?.RegisterSendSMS(sMob);
            }
            catch { }
        }


        /// <summary>
        /// OnCallLogout fires only if the SDK logout does not throw; when there is no wrapper it
        /// still fires.
        /// </summary>
        public void Logout()
        {
            try {
                loginWrapper?.Logout();
                OnCallLogout?.Invoke();
            }
            catch { }
        }

        /// <summary>
        /// Returns null when the wrapper was never created, because the ?. short-circuits; it
        /// returns "" only when the SDK call throws.
        /// </summary>
        public string GetAppCommonData(ulong uid)
        {

            try {
                return loginWrapper?.GetAppCommonData(uid);
            }
            catch { }
            return "";
        }


        /// <summary>
        /// Behaves like GetAppCommonData: null without a wrapper, and "" if the call throws.
        /// </summary>
        public string GetWebTokenUrl(string encodeUrl,  string businessId, string domainList) 
        {
            try {
                return loginWrapper?.GetWebTokenUrl(encodeUrl, businessId, domainList);
            }
            catch (Exception ex) {
                return "";
            }
        }

        /// <summary>
        /// Sends the extended login with an action and extra parameters. Unlike the two-argument
        /// overload, it does not update ActLastLogin.
        /// </summary>
        public async Task LoginAsync(string sUser, string sPwd, string sAction, string sExParams)
        {
            await Task.Factory.StartNew(()=> {
                try {
                    loginWrapper?.SendLoginRequest(sUser, sPwd, sAction, sExParams);
                }
                catch { }

            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);

        }

        /// <summary>
        /// ThirdLoginWnd calls this with the code its page returned. Because the method is async
        /// void, callers cannot await it, and control returns to them as soon as the request is
        /// queued.
        /// </summary>
        public async void LoginThirdAsync(ThirdType type, string accessCode, string elriliaCode)
        {
            await Task.Factory.StartNew(() => {
                try {
             
                    // On retry after verification, the authId from the page replaces elriliaCode while
                    // type and accessCode stay as captured here.
                    ActLastLogin = delegate (string authid, string pagetype)
                    {             
                        loginWrapper?.SendThirdLoginRequest((int)type, accessCode, authid);
                    };

                    loginWrapper?.SendThirdLoginRequest((int)type, accessCode, elriliaCode);
                }
                catch { }
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);

        }

        /// <summary>
        /// Queues a credit login for the given uid; ActLastLogin is left unchanged.
        /// </summary>
        public async void LoginCreditAsync(ulong uid, string loginType)
        {
            await Task.Factory.StartNew(()=>{ 
            try {
                loginWrapper?.SendCreditLoginReq(uid, loginType);
            }
            catch { }

            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);
        }

        /// <summary>
        /// Like the other logins, this runs on the SDK worker thread, after the calls queued
        /// before it.
        /// </summary>
        public async Task LoginMobileAsync(string mobile, string smscode, string authcode)
        {
            try {
                await Task.Factory.StartNew(()=>{ 
                try {
                    loginWrapper?.SendMobileLoginReq(mobile, smscode,  authcode);
                }
                catch { }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, taskScheduler);
            }
            catch { }
        }

        /// <summary>
        /// Both outputs start as 0 and "" and keep those values if there is no wrapper or the SDK
        /// call throws; otherwise they come from the returned token data.
        /// </summary>
        public void GetOTP(out int iTokenType, out string sToken)
        {           
            iTokenType = 0;
            sToken = "";
            try {
                if (loginWrapper != null)
                {
                    var data = loginWrapper?.GetOTP();

                    iTokenType = data.TokenType;
                    sToken = data.sToken;
                }
            }
            catch { }
        }

        /// <summary>
        /// Sends the mobile SMS directly on the caller's thread, not through the SDK queue.
        /// </summary>
        public void SendSMS(string sMobile)
        {
            try {
                loginWrapper?.SendMobileSMS(sMobile);
            }
            catch { }

        }

        /// <summary>
        /// Allows only one third-party window at a time: the window's Closed handler clears
        /// thirdWnd, and while thirdWnd is set a message box appears instead of a second window.
        /// The URL is assigned before the window is shown, so its Loaded handler navigates to it.
        /// For zenterixAccountLogin no case matches and the URL stays empty. With bModal true, this
        /// call blocks until the window closes.
        /// </summary>
        public void ShowThirdWnd(ThirdType type, System.Windows.Window parent, bool bModal = true)
        {
            try {

                if (thirdWnd == null)
                {
                    thirdWnd = new ThirdLoginWnd(type);
                    thirdWnd.Closed += ThirdWnd_Closed;

                    string sUrl = "";
                    switch (type)
                    {
                        case ThirdType.zenterixThirdLoginQQ:
                            {
                                sUrl = QQNavigateUrl;                             
                            }
                            break;
                        case ThirdType.zenterixThirdLoginWX:
                            {
                                sUrl = WXNavigateUrl;

                            }
                            break;
                        case ThirdType.zenterixThirdLoginWB:
                            {                                
                                sUrl = WBNavigateUrl;

                            }
                            break;
                        case ThirdType.zenterixThridLoginYY:
                            {
                                 sUrl = YYNavigateUrl;
                            }
                            break;
                        case ThirdType.zenterixThirdLoginFB:
                            {
                                sUrl = FBNavigateUrl;
                            }
                            break;
                        case ThirdType.zenterixThirdLoginGG:
                            {
                                sUrl = GGNavigateUrl;
                            }
                            break;
                        case ThirdType.zenterixThirdLoginTW:
                            {
                                sUrl = TWNavigateUrl;
                            }
                            break;                  
                    }
                    thirdWnd.m_sNavigateUrl = sUrl;

                    if (parent != null)
                    {
                        thirdWnd.Owner = parent;
                    }

                    if (bModal)
                    {
                        thirdWnd?.ShowDialog();
                    }
                    else
                    {
                        thirdWnd?.Show();
                    }                 
                }
                else
                {
                    MessageBox.Show("已经存在第三方登录窗口!!");
                }
            }
            catch { }
        }

        /// <summary>
        /// Clearing the field lets ShowThirdWnd open a new window once this one has closed.
        /// </summary>
        private void ThirdWnd_Closed(object sender, EventArgs e)
        {
            try {
                thirdWnd = null;
            }
            catch { }
        }

        /// <summary>
        /// Forwards as (type, uid, passport, yyid); action and the token fields are dropped.
        /// </summary>
        private void LoginWrapper_OnLoginSuccess(string loginType, int action, string yyid, string passport, string uid, int tokenType, string token, string thirdNickName, string thirdGender, string thirdLogoUrl, string des)
        {
            try {
                OnCallSuccess?.Invoke(loginType, uid, passport, yyid);
            }
            catch { }
        }

        private void LoginWrapper_OnLoginFailed(string loginType, string description)
        {
            try {
                OnCallFailed?.Invoke(loginType, description);
            }
            catch { }
        }

        /// <summary>
        /// Reported with the fixed type "UP_Register", whatever loginType the SDK passed.
        /// </summary>
        private void LoginWrapper_OnRegisterFailed(string loginType, string desc)
        {
            try {
                OnCallFailed?.Invoke("UP_Register", desc);
            }
            catch { }
        }

        /// <summary>
        /// SMS failures carry the same "UP_Register" type as registration failures, so subscribers
        /// cannot tell the two apart by type.
        /// </summary>
        private void LoginWrapper_OnSendSmsFailed(string loginType, string desc)
        {
            try {
                OnCallFailed?.Invoke("UP_Register", desc);
            }
            catch { }
        }

        private void LoginWrapper_OnAnonymousLoginFinish(string uid)
        {
            try {
                // TryParse yields 0 on failure. "123456" gives 123456, while null or "abc" gives
                // 0, and that 0 is still stored and raised.
                long.TryParse(uid, out long luid);
                m_lAnonymousUid = luid;

                OnCallAnonymous?.Invoke(m_lAnonymousUid);                
            }
            catch { }
        }

    }
}
