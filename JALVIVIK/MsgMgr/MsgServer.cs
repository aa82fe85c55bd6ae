using System;
using System.IO;
using System.Threading.Tasks;
using BelvaTra.LocalStorage.Settings;
using BelvaTra.Log;
using BelvaTra.Logging.Configs;
using BelvaTra.Logging.Upload;
using BelvaTra.LoginProxy;
using BelvaTra.NetService;
using BelvaTra.NetService.Net;
using JALVIVIK.Update;

namespace JALVIVIK.MsgMgr
{
    /// <summary>
    /// Starts and ends the client's services: settings, logging, sign-in, the net service (in dev
    /// mode when the app's settings say test_env) and the delayed update check; carries requests
    /// to the back end.
    /// </summary>
    public class MsgServer
    {
        public const string ProductName = "DraviTec";

        private static readonly Lazy<MsgServer> _lazy = new Lazy<MsgServer>(() => new MsgServer());
        public static MsgServer Instance => _lazy.Value;

        public static AppConfig AppConfig { get; } = AppConfig.Load(Path.Combine(AppContext.BaseDirectory, AppConfig.FileName));

        /// <summary>
        /// The log uploader the feedback handler posts the logs with.
        /// </summary>
        public ILogUpload LogUpload { get; private set; }

        public async Task BeginAsync()
        {
            SettingManager.SetRootDir(ProductName);

            var logConfig = new Log4NetLoggingConfig();
            logConfig.Initialize(ProductName, ProductName);
            Logging.Impl.Logger = logConfig.GetLogger();
            LogUpload = logConfig.GetLogUploader();
            LogUploadManager.UploadUrl = AppConfig.log_upload_uri;
            Logging.Impl.Info($"MsgServer begin, version={CenterInfo.Instance.sAppVersion} test_env={AppConfig.test_env}");

            var center = CenterInfo.Instance;
            LoginProxyService.Instance.OnCallSuccess += (loginType, udbId, authId, uid) =>
            {
                long.TryParse(uid, out long lUid);
                center.lUid = lUid;
                LoginProxyService.Instance.GetOTP(out _, out string token);
                center.sToken = token;
            };
            LoginProxyService.Instance.OnCallLogout += () => { center.lUid = 0; center.sToken = ""; };
            // Queued before anything awaits, so the sign-in SDK is ready before the first window
            // asks it for a login.
            _ = LoginProxyService.Instance.InitAsync(center.sAppVersion, ProductName, "", true, AppConfig.test_env)
                .ContinueWith(t => Logging.Impl.Error("LoginProxyService init failed: " + t.Exception), TaskContinuationOptions.OnlyOnFaulted);

            NetService.InitNetEnv(ProductName, true, AppConfig.test_env, AppConfig.http_uri, AppConfig.ws_uri);
            await NetService.InitAsync(center.sAppVersion, Environment.MachineName, center.sZenteRixUA, center.sGuid);
            NetService.Instance.Start();
            MainUP.Instance.StartDelayCheck();
        }

        public void End()
        {
            Logging.Impl.Info("MsgServer end");
        }

        public int Req(TafReq req)
        {
            return NetService.Instance.Req(req);
        }
    }
}
