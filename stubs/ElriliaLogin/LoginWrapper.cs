// Stand-in for ElriliaLogin.LoginWrapper, the managed face of the native sign-in SDK (a sign-in
// service, which can't be had here). It keeps accounts and one-time SMS codes in memory, writes
// the code it "sends" to the log (alias "sms") in place of an SMS, and answers each request with
// the success or failure event its input deserves: nothing passes without the right code or
// password. Its events use the SDK's delegates (ElriliaLogin/ElriliaLogin.cs).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using BelvaTra.Log;

namespace ElriliaLogin
{
    public class OTPData
    {
        public int TokenType { get; set; }
        public string sToken { get; set; } = "";
    }

    public class LoginWrapper
    {
        private class Account
        {
            public ulong Uid;
            public string Name;
            public string Password;
        }

        private readonly object _lock = new object();
        private readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, string> _smsCodes = new Dictionary<string, string>();
        private readonly Dictionary<ulong, string> _tokens = new Dictionary<ulong, string>();
        private ulong _nextUid = 10000;
        private Account _current;

        public event EventAnonymousLoginFinish OnAnonymousLoginFinish;
        public event EventLoginSuccess OnLoginSuccess;
        public event EventLoginFailed OnLoginFailed;
        public event EventJUMPURL OnJumpUrl;
        public event EventRegisterFail OnRegisterFailed;
        public event EventSendSmsFailedLogin OnSendSmsFailed;

        /// <summary>
        /// The stand-in needs no app id or key.
        /// </summary>
        public void InitWrapper(string sVer, string sAppId, string sAppKey, bool bHome, bool bDevEnv)
        {
        }

        public void SendAnonymousRequest()
        {
            ulong uid;
            lock (_lock)
            {
                uid = ++_nextUid;
            }
            OnAnonymousLoginFinish?.Invoke(uid.ToString());
        }

        public void SendLoginRequest(string sUser, string sPwd)
        {
            Account account;
            lock (_lock)
            {
                _accounts.TryGetValue(sUser ?? "", out account);
            }
            if (account == null || account.Password == null || account.Password != sPwd)
            {
                OnLoginFailed?.Invoke("UP_Account", "账号或密码错误");
                return;
            }
            Succeed("UP_Account", account);
        }

        public void SendLoginRequest(string sUser, string sPwd, string sAction, string sExParams)
        {
            SendLoginRequest(sUser, sPwd);
        }

        public void RegisterSendSMS(string sMobile)
        {
            lock (_lock)
            {
                if (_accounts.ContainsKey(sMobile ?? ""))
                {
                    OnSendSmsFailed?.Invoke("UP_Register", "该手机号已注册");
                    return;
                }
            }
            SendCode(sMobile);
        }

        public void SendMobileSMS(string sMobile)
        {
            SendCode(sMobile);
        }

        public void Register(string sMobile, string sSms, string sPwd)
        {
            Account account;
            lock (_lock)
            {
                if (_accounts.ContainsKey(sMobile ?? ""))
                {
                    account = null;
                }
                else if (!TakeCode(sMobile, sSms) || string.IsNullOrEmpty(sPwd))
                {
                    OnRegisterFailed?.Invoke("UP_Register", "验证码错误");
                    return;
                }
                else
                {
                    account = new Account { Uid = ++_nextUid, Name = sMobile, Password = sPwd };
                    _accounts[sMobile] = account;
                }
            }
            if (account == null)
            {
                OnRegisterFailed?.Invoke("UP_Register", "该手机号已注册");
                return;
            }
            Succeed("UP_Register", account);
        }

        /// <summary>
        /// An SMS login of a number never seen before opens its account.
        /// </summary>
        public void SendMobileLoginReq(string sMobile, string sSmsCode, string sAuthCode)
        {
            Account account;
            lock (_lock)
            {
                if (!TakeCode(sMobile, sSmsCode))
                {
                    account = null;
                }
                else if (!_accounts.TryGetValue(sMobile, out account))
                {
                    account = new Account { Uid = ++_nextUid, Name = sMobile };
                    _accounts[sMobile] = account;
                }
            }
            if (account == null)
            {
                OnLoginFailed?.Invoke("UP_Mobile", "验证码错误");
                return;
            }
            Succeed("UP_Mobile", account);
        }

        /// <summary>
        /// Third-party login: the provider's access code names the account.
        /// </summary>
        public void SendThirdLoginRequest(int iType, string sAccessCode, string sCode)
        {
            if (string.IsNullOrEmpty(sAccessCode))
            {
                OnLoginFailed?.Invoke("UP_Third", "第三方授权失败");
                return;
            }
            Account account;
            string name = $"third:{iType}:{sAccessCode}";
            lock (_lock)
            {
                if (!_accounts.TryGetValue(name, out account))
                {
                    account = new Account { Uid = ++_nextUid, Name = name };
                    _accounts[name] = account;
                }
            }
            Succeed("UP_Third", account);
        }

        /// <summary>
        /// Logs in again an account that logged in before (it holds a token).
        /// </summary>
        public void SendCreditLoginReq(ulong uid, string loginType)
        {
            Account account = null;
            lock (_lock)
            {
                if (_tokens.ContainsKey(uid))
                {
                    foreach (var a in _accounts.Values)
                    {
                        if (a.Uid == uid) account = a;
                    }
                }
            }
            if (account == null)
            {
                OnLoginFailed?.Invoke(loginType, "登录凭证已失效");
                return;
            }
            Succeed(loginType, account);
        }

        public void Logout()
        {
            lock (_lock)
            {
                if (_current != null)
                {
                    _tokens.Remove(_current.Uid);
                }
                _current = null;
            }
        }

        public string GetAppCommonData(ulong uid)
        {
            lock (_lock)
            {
                foreach (var a in _accounts.Values)
                {
                    if (a.Uid == uid) return $"{{\"uid\":{a.Uid},\"name\":\"{a.Name}\"}}";
                }
            }
            return "";
        }

        /// <summary>
        /// The page address with the logged-in user's ticket; empty while nobody is logged in.
        /// </summary>
        public string GetWebTokenUrl(string encodeUrl, string businessId, string domainList)
        {
            var otp = GetOTP();
            if (otp.TokenType == 0)
            {
                return "";
            }
            string url = Uri.UnescapeDataString(encodeUrl ?? "");
            return $"{url}{(url.Contains("?") ? "&" : "?")}ticket={otp.sToken}&businessId={Uri.EscapeDataString(businessId ?? "")}";
        }

        public OTPData GetOTP()
        {
            lock (_lock)
            {
                return _current != null && _tokens.TryGetValue(_current.Uid, out var token)
                    ? new OTPData { TokenType = 1, sToken = token }
                    : new OTPData();
            }
        }

        private void SendCode(string sMobile)
        {
            if (string.IsNullOrEmpty(sMobile))
            {
                OnSendSmsFailed?.Invoke("UP_Mobile", "手机号不能为空");
                return;
            }
            string code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            lock (_lock)
            {
                _smsCodes[sMobile] = code;
            }
            Logging.Impl.Info($"SMS to {sMobile}: code {code}", "sms");
        }

        /// <summary>
        /// A code is good once.
        /// </summary>
        private bool TakeCode(string sMobile, string sCode)
        {
            if (sMobile == null || !_smsCodes.TryGetValue(sMobile, out var code) || code != sCode)
            {
                return false;
            }
            _smsCodes.Remove(sMobile);
            return true;
        }

        private void Succeed(string loginType, Account account)
        {
            string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            lock (_lock)
            {
                _tokens[account.Uid] = token;
                _current = account;
            }
            string uid = account.Uid.ToString();
            OnLoginSuccess?.Invoke(loginType, 0, uid, account.Name, uid, 1, token, "", "", "", "");
        }
    }
}
