/*
 * Exercises sign-in through the LoginProxyService singleton with mobile codes, registration,
 * passwords and anonymous login, plus the login view models and the auto-login setting. The
 * constructor subscribes success and failure callbacks that push text results into a blocking
 * queue. Next takes those results one at a time, so each test pairs every call with exactly one
 * expected result. SMS codes are not received directly; SentCode polls the day's sms.log for the
 * latest code sent to a number.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using BelvaTra.LoginProxy;
using BelvaTra.Logging.Utils;
using JALVIVIK.MsgMgr;
using JALVIVIK.MsgMgr.Login.LocalStorage;
using JALVIVIK.MsgMgr.Login.Mobile;
using JALVIVIK.MsgMgr.Login.Register;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Sign-in through LoginProxyService, which the start (MsgServer.BeginAsync) initialised with
    /// the SDK stand-in.
    /// </summary>
    [Collection("backend")]
    public class SignInTests : IDisposable
    {
        /// <summary>
        /// Callbacks arrive on other threads, and the blocking collection lets Next wait for them
        /// in order.
        /// </summary>
        private readonly BlockingCollection<string> _results = new BlockingCollection<string>();
        /// <summary>
        /// The delegates are kept in fields so Dispose can remove the same instances; a new lambda
        /// would not match and would stay subscribed.
        /// </summary>
        private readonly Action<string, string, string, string> _onSuccess;
        private readonly Action<string, string> _onFailed;

        public SignInTests(BackEnd backEnd)
        {
            // Success lines carry the auth id, and the tests expect it to equal the mobile number
            // used.
            _onSuccess = (type, udbId, authId, uid) => _results.Add($"ok {authId} {uid}");
            // Failure lines start with the type, which tests match such as "failed UP_Mobile".
            _onFailed = (type, description) => _results.Add($"failed {type} {description}");
            LoginProxyService.Instance.OnCallSuccess += _onSuccess;
            LoginProxyService.Instance.OnCallFailed += _onFailed;
        }

        public void Dispose()
        {
            LoginProxyService.Instance.OnCallSuccess -= _onSuccess;
            LoginProxyService.Instance.OnCallFailed -= _onFailed;
        }

        private string Next()
        {
            Assert.True(_results.TryTake(out var result, 10000), "no sign-in result");
            return result;
        }

        /// <summary>
        /// Adds a random 8-digit tail to a fixed prefix, such as 12345678 giving "008613912345678",
        /// so each test registers a fresh number.
        /// </summary>
        private static string NewMobile() => "0086139" + Random.Shared.Next(10000000, 99999999);

        /// <summary>
        /// The stand-in writes the code it "sends" to the sms log in place of an SMS.
        /// </summary>
        private static string SentCode(string mobile)
        {
            // The log path is the default log folder, then today's date as yyyy_MM_dd, then the
            // product name and sms.log.
            var file = Path.Combine(LogFilePathHelper.DefaultLogDir(MsgServer.ProductName), DateTime.Now.ToString("yyyy_MM_dd"), MsgServer.ProductName, "sms.log");
            string code = null;
            Assert.True(SpinWait.SpinUntil(() =>
            {
                if (!File.Exists(file)) return false;
                // Takes the last line for this number, so after a resend the newest code is used.
                var line = File.ReadAllLines(file).LastOrDefault(l => l.Contains($"SMS to {mobile}:"));
                code = line == null ? null : Regex.Match(line, @"code (\d{6})").Groups[1].Value;
                return code != null;
            }, 10000), "no SMS code was sent");
            return code;
        }

        [Fact]
        public void MobileLoginPassesOnlyWithTheSentCode()
        {
            string mobile = NewMobile();
            LoginProxyService.Instance.SendSMS(mobile);
            string code = SentCode(mobile);
            // The wrong code is "000000", or "111111" when the real code happens to be "000000",
            // so it never matches.
            string wrong = code == "000000" ? "111111" : "000000";

            LoginProxyService.Instance.LoginMobileAsync(mobile, wrong, "").Wait();
            Assert.StartsWith("failed UP_Mobile", Next());
            LoginProxyService.Instance.LoginMobileAsync(mobile, code, "").Wait();
            Assert.StartsWith($"ok {mobile} ", Next());
            // A successful mobile login must leave a token that CenterInfo's user id also carries.
            LoginProxyService.Instance.GetOTP(out _, out string token);
            Assert.NotEmpty(token);
            Assert.Equal(token, CenterInfo.Instance.UserId().sToken);

            LoginProxyService.Instance.Logout();
            // Logout must clear the token to the empty string.
            Assert.Equal("", CenterInfo.Instance.UserId().sToken);
        }

        [Fact]
        public void RegisterThenAccountLoginAndSecondRegisterFails()
        {
            string mobile = NewMobile();
            LoginProxyService.Instance.RegisterSendSMS(mobile);
            LoginProxyService.Instance.Register(mobile, SentCode(mobile), "secret").Wait();
            Assert.StartsWith($"ok {mobile} ", Next());

            LoginProxyService.Instance.LoginAsync(mobile, "secret").Wait();
            Assert.StartsWith($"ok {mobile} ", Next());
            LoginProxyService.Instance.LoginAsync(mobile, "wrong").Wait();
            Assert.StartsWith("failed", Next());

            // Once the number is registered, both the SMS request and a second Register must fail
            // with UP_Register.
            LoginProxyService.Instance.RegisterSendSMS(mobile);
            Assert.StartsWith("failed UP_Register", Next());
            LoginProxyService.Instance.Register(mobile, "123456", "other").Wait();
            Assert.StartsWith("failed UP_Register", Next());
        }

        [Fact]
        public void AnonymousLoginReportsTheUid()
        {
            // Zero means no uid has arrived yet; the handler is removed in finally so it does not
            // outlive the test.
            long uid = 0;
            Action<long> onAnonymous = id => uid = id;
            LoginProxyService.Instance.OnCallAnonymous += onAnonymous;
            try
            {
                LoginProxyService.Instance.LoginAnonymousAsync();
                Assert.True(SpinWait.SpinUntil(() => uid != 0, 10000));
                Assert.Equal(uid, LoginProxyService.Instance.m_lAnonymousUid);
            }
            finally
            {
                LoginProxyService.Instance.OnCallAnonymous -= onAnonymous;
            }
        }

        /// <summary>
        /// Runs the countdown theory once for each view model.
        /// </summary>
        public static TheoryData<string> ViewModels => new TheoryData<string> { nameof(MobileVM), nameof(RegisterVM) };

        [Theory]
        [MemberData(nameof(ViewModels))]
        public void CountdownStartsAtSixtyAndRestartResetsIt(string viewModel)
        {
            // The two delegates let one test body drive either view model.
            Func<int> value;
            Action start;
            if (viewModel == nameof(MobileVM))
            {
                var vm = new MobileVM();
                value = () => vm.GetCodeCountDown;
                start = vm.StartGetCodeCountDown;
            }
            else
            {
                var vm = new RegisterVM();
                value = () => vm.GetCodeCountDown;
                start = vm.StartGetCodeCountDown;
            }
            start();
            Assert.Equal(60, value());
            // Waits up to 3 s for the value to drop below 60, which shows the countdown ticks
            // before the restart is checked.
            Assert.True(SpinWait.SpinUntil(() => value() < 60, 3000));
            start();
            Assert.Equal(60, value());
        }

        [Fact]
        public void CountryPickerGivesEachCountryItsOwnDialingCode()
        {
            // The picker dials what follows the last '#' of the chosen item.
            string Code(string country) => new MobileVM().vCountryCodeItems.Single(item => item.StartsWith(country + "#"))
                .Split('#').Last();
            // Single throws unless exactly one item starts with the name and '#', so a duplicate
            // or missing country fails too.
            Assert.Equal("+378", Code("圣马力诺"));
            Assert.Equal("+223", Code("马里"));
        }

        [Fact]
        public void AutoLoginChoiceIsKeptAcrossInstances()
        {
            // The current choice is saved and written back in finally, so the test leaves the
            // setting as it found it.
            bool before = LocalLoginSettings.Instance.bAutoLogin;
            try
            {
                new LocalLoginSettings().SetAutoLogin(true);
                // Each check uses a new instance, so the value must have been persisted, not held
                // in memory.
                Assert.True(new LocalLoginSettings().bAutoLogin);
                new LocalLoginSettings().SetAutoLogin(false);
                Assert.False(new LocalLoginSettings().bAutoLogin);
            }
            finally
            {
                new LocalLoginSettings().SetAutoLogin(before);
            }
        }
    }
}
