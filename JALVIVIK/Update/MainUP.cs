/*
 * Asks the server once for update information, caches the response, and decides from its flags
 * whether to show the update dialog, launch the external updater, or exit. StartDelayCheck arms a
 * 10-second timer whose handler makes the first request. Every path goes through _reqUpdateInfo,
 * which stores the response in _updateInfo and sTargetVersion, so the red-point flags and later
 * ShowUpdate or ExecUpdate calls reuse it. On a forced update the updater is started before any
 * callback runs, and then the process exits.
 */
using System;
using Wup.Jce;
using BelvaTra.NetService.Net;
using Wup;
using BelvaTra.Log;
using JALVIVIK.Update.ViewModel;
using JALVIVIK.MsgMgr;
using ZENTERIX;
using System.Diagnostics;

namespace JALVIVIK.Update
{
    public class MainUP
    {
        /// <summary>
        /// The timer is stopped in its own handler, so it fires once for each StartDelayCheck call.
        /// </summary>
        private System.Timers.Timer _delayUPTimer;
        private GetMobileUpdateInfoRsp _updateInfo;
        private readonly string _srcVersion;

        private static readonly Lazy<MainUP> _lazy = new Lazy<MainUP>(() => new MainUP());
        public static MainUP Instance => _lazy.Value;

        /// <summary>
        /// False until a response has been cached. True when the response offers an update with tip
        /// type 2.
        /// </summary>
        public bool bNeedRedPoint =>
            _updateInfo == null ? false : (_updateInfo.iIsUpdate == 1 && _updateInfo.iTipType == 2);

        /// <summary>
        /// Like bNeedRedPoint, but it also needs iIsUpdateType 1.
        /// </summary>
        public bool bRedPointForever =>
            _updateInfo == null ? false : (_updateInfo.iIsUpdate == 1 && _updateInfo.iTipType == 2 && _updateInfo.iIsUpdateType == 1);

        public bool bExistUPInfo => _updateInfo == null ? false : true;
        public string sTargetVersion { get; set; } = "0.0.0.0";
        private MainUP()
        {
            _delayUPTimer = new System.Timers.Timer();
            _delayUPTimer.Interval = 10000;
            _delayUPTimer.Elapsed += _onDelayUPTimerElapsed;

            // The running version is captured once. It is what every path compares against
            // sNewVersion to decide whether an update differs.
            _srcVersion = CenterInfo.Instance.sAppVersion;
        }

        public void StartDelayCheck()
        {
            _delayUPTimer.Start();
        }

        private void _onDelayUPTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Stopping first prevents the default auto-reset timer from sending a second
                // request every ten seconds.
                _delayUPTimer.Stop();
                _reqUpdateInfo((rsp) =>
                {
                    if (rsp == null)
                    {
                        return;
                    }
                    if (rsp.iIsUpdate == 1)
                    {
                        if (rsp.iIsUpdateType == 2)
                        {
                            // _reqUpdateInfo has already launched the updater for a forced
                            // update before this callback, so this process only exits.
                            System.Environment.Exit(0);
                        }
                        else if (rsp.iTipType == 0)
                        {
                            // With tip type 0 the dialog is shown straight away. Other tip types
                            // only affect the red-point flags.
                            ShowUpdate();
                        }
                        
                    }
                });
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// 检查大厅版本更新
        /// </summary>
        /// <param name="act"></param>
        public void ReqUpdateInfo(Action<bool, string> act)
        {
            _reqUpdateInfo((rsp) =>
            {
                if (rsp == null)
                {
                    act?.Invoke(false, "0.0.0.0");
                    return;
                }

                // The caller is told first, and the dialog opens afterwards when the tip type is
                // 0. If the request fails, neither act nor the dialog runs.
                act?.Invoke(rsp.iIsUpdate == 1, rsp.sNewVersion);
                if (rsp.iIsUpdate == 1 && rsp.iTipType == 0)
                {
                    ShowUpdate();
                }
            });
        }
        /// <summary>
        /// 拼装请求包，向服务器发起请求
        /// </summary>
        /// <param name="act"></param>
        private void _reqUpdateInfo(Action<GetMobileUpdateInfoRsp> act)
        {
            try
            {
                UserId stUser = CenterInfo.Instance.UserId();

                GetMobileUpdateInfoReq req = new GetMobileUpdateInfoReq();
                req.tId = stUser;
                // The system info and the MD5 are sent empty. Only the user id identifies the
                // client.
                req.sSystemMobileInfo = "";
                req.sMd5 = "";

                TafReq treq = new TafReq();
                treq.eReqMode = ReqMode.Http;
                treq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getMobileUpdateInfo");

                // When the call fails, or the response does not decode, only a log line is
                // written. The callback passed in is never invoked, so callers get no answer.
                treq.OnCallRsp = (netRsp) =>
                {
                    if (netRsp.iSuccess == 0)
                    {
                        GetMobileUpdateInfoRsp rspv = WupHelper.PacketToResp<GetMobileUpdateInfoRsp>(netRsp.retPack);
                        if (rspv == null)
                        {
                            Logging.Impl.Error("GetMobileUpdateInfoRsp is Null");
                            return;
                        }
                        // The response is cached before ExecUpdate runs. ExecUpdate therefore
                        // takes its cached branch instead of sending another request.
                        _updateInfo = rspv;
                        sTargetVersion = rspv.sNewVersion;
                        // The forced case (iIsUpdate 1, iIsUpdateType 2) launches the updater
                        // here, ahead of act. The timer callback then exits the process.
                        if (rspv.iIsUpdate == 1 && rspv.iIsUpdateType == 2)
                        {
                            ExecUpdate();
                        }
                        act?.Invoke(rspv);
                        Logging.Impl.Info("GetMobileUpdateInfoRsp NewVersion=" + rspv.sNewVersion + ", sAppUrl=" + rspv.sAppUrl);
                    }
                    else
                    {
                        Logging.Impl.Error("GetMobileUpdateInfoRsp failed!");
                    }
                };

                MsgServer.Instance.Req(treq);
                Logging.Impl.Info("Req UA:" + stUser.sZenteRixUA + ",");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 提示升级对话框
        /// </summary>
        public void ShowUpdate()
        {
            // With nothing cached, a request is sent first, and the dialog appears only if that
            // request succeeds.
            if (_updateInfo == null)
            {
                _reqUpdateInfo((rsp) =>
                {
                    if (rsp != null)
                    {
                        _showUpdate(rsp);
                    }
                });
            }
            else
            {
                _showUpdate(_updateInfo);
            }
        }
        private void _showUpdate(GetMobileUpdateInfoRsp rsp)
        {
            if (rsp == null)
            {
                return;
            }
            // The "no update" step is chosen when the server flags no update, or when it reports
            // the running version. Any other iIsUpdate value leads to the update prompt with the
            // new version and its notes.
            if (rsp.iIsUpdate == 0 || rsp.sNewVersion == _srcVersion)
            {
                // 没更新
                UpdateViewModel.Instance.ShowUpdateWindow(UpdateViewModel.UpdateStep.UPDATE_STEP_NOUPDATE, _srcVersion, "");
            }
            else
            {
                UpdateViewModel.Instance.ShowUpdateWindow(UpdateViewModel.UpdateStep.UPDATE_STEP_INIT, rsp.sNewVersion, rsp.sInfo);
            }
        }

        public void ExecUpdate()
        {
            if (_updateInfo == null)
            {
                _reqUpdateInfo((rsp) =>
                {
                    if (rsp != null && rsp.sNewVersion != _srcVersion)
                    {
                        _update(rsp);
                    }
                });
            }
            else if(_updateInfo.sNewVersion!=_srcVersion)
            {
                _update(_updateInfo);
            }
        }


        private void _update(GetMobileUpdateInfoRsp rsp)
        {
            try
            {
                CenterInfo ctx = CenterInfo.Instance;
                UpdateArgs args = new UpdateArgs();
                args.tId = ctx.UserId();
                args.tUpdateInfoRsp = rsp;
                args.iTestMode = MsgServer.AppConfig.test_env ? 1 : 0;

                // The updater is looked up relative to the application's base directory, not the
                // current directory.
                string programDir = AppDomain.CurrentDomain.BaseDirectory;
                ProcessStartInfo proc = new ProcessStartInfo();
                proc.WorkingDirectory = programDir;

                proc.FileName = @"Zenterix.UpdateTool.exe";

                // The "runas" verb needs UseShellExecute to be true, and it asks for elevation. If
                // the user declines, Process.Start throws, and the catch only writes the error to
                // the console.
                proc.UseShellExecute = true;
                proc.Verb = "runas";
                proc.CreateNoWindow = false;
                // There are three space-separated arguments: the plugin file name, the Base64
                // payload and the running version. Base64 contains no spaces, so the payload stays
                // one argument.
                proc.Arguments = "Zenterix.UpdatePlugin.dll " + _getUpdateInfoBase64(args) + " " + _srcVersion;
                System.Diagnostics.Process.Start(proc);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
            }
        }

        private string _getUpdateInfoBase64(UpdateArgs args)
        {
            try
            {
                // The arguments are serialized with their Jce tags and then Base64-encoded, so
                // they pass through a command line as plain text. On failure the payload is an
                // empty string.
                JceOutputStream jos = new JceOutputStream();
                args.WriteTo(jos);
                byte[] data = jos.toByteArray();
                return System.Convert.ToBase64String(data);
            }
            catch (Exception)
            {
            }
            return "";
        }
    }
}
