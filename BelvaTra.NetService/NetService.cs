/*
 * Keeps one shared network client that sends requests over a WebSocket or HTTP, matches replies to
 * them by request id and passes server pushes to a callback. Callers run InitNetEnv, then
 * InitAsync, then Start, which builds a URI list and races connections until one socket wins, then
 * starts a heartbeat that reconnects when none is open. Requests wait in lock-guarded maps;
 * received frames go into two blocking queues, each drained by its own background thread.
 * Addresses from the first good connection are cached in a local XML file, and log lines are
 * queued and flushed to a file every 100 ms.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ZENTERIX;
using BelvaTra.NetService.Model;
using BelvaTra.NetService.Net;
using BelvaTra.NetService.Utils;
using Wup;
using Wup.Jce;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Xml;
using System.IO;
using System.Net.NetworkInformation;
using WebSocket4Net;

namespace BelvaTra.NetService
{
    public class NetService
    {
        /// <summary>
        /// Built on first read through LazyInstance; InitAsync reads it too, so touching either one
        /// creates the service and starts its two consumer threads.
        /// </summary>
        public static NetService Instance
        {
            get
            {
                return LazyInstance.Value;
            }
        }

        #region NetServiceDefine

        /// <summary>
        /// Private so that LazyInstance makes the only instance. If HttpWrapper cannot be built the
        /// error is swallowed and m_httpWrapper stays null; the HTTP send paths in Req use ?. and
        /// skip the call in that case.
        /// </summary>
        private NetService()
        {
            try
            {
                m_httpWrapper = new HttpWrapper(this);
            }
            catch
            { }
            // One consumer thread each for replies and pushes, for the life of the service.
            TaskRunWsRsp();
            TaskRunWsPush();
        }

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the factory once, even when several threads read
        /// Instance at the same moment.
        /// </summary>
        private static readonly Lazy<NetService>
            LazyInstance = new Lazy<NetService>(() => new NetService());

        internal static string m_sPro = "";    //产品名
        internal static string m_sVer = "";    //版本号
        internal static string m_sGuid = "";   //GUID
        /// <summary>
        /// A random GUID serves as the device id until InitAsync replaces it with the caller's
        /// value.
        /// </summary>
        internal static string m_sDevice = Guid.NewGuid().ToString();//设备标识
        internal static string m_sZenteRixUA = "";//user-agent
        /// <summary>
        /// These two URIs matter only when m_bDevEnv is true; LoadLocalConfig then makes them the
        /// sole WebSocket and HTTP address lists.
        /// </summary>
        internal static string m_sDevHttpUri = "";
        internal static string m_sDevWSUri = "";
        internal static bool m_bDevEnv = false;
        /// <summary>
        /// Chooses the address set in Start: true uses the cached HY list plus the built-in home
        /// hosts, false uses the cached MS list plus the other built-in hosts.
        /// </summary>
        private static bool m_bHome = true;

        //zenterix
        private static List<string> g_vZenterixIps = new List<string>();

        //master

        private static List<string> g_vMasterIps = new List<string>();

        private HttpWrapper m_httpWrapper = null;
        /// <summary>
        /// Last id handed out by RandomId; it only changes under reqLock.
        /// </summary>
        private int iReqId = 0;

        /// <summary>
        /// Must run before InitAsync, because it sets the XML path that LoadLocalConfig reads and
        /// starts the log writer. The dev settings are also copied into HttpWrapper's static fields
        /// so both classes see the same environment. Any exception is swallowed, leaving the
        /// remaining fields unset.
        /// </summary>
        public static void InitNetEnv(string sPro, bool bHome = true, bool bDevEnv = false, string sDevHttpUri = "", string sDevWSUri = "")
        {
            try
            {
                m_sPro = sPro;
                m_bHome = bHome;
                m_bDevEnv = bDevEnv;
                m_sDevHttpUri = sDevHttpUri; m_sDevWSUri = sDevWSUri;
                HttpWrapper.g_sDevHttpUri = sDevHttpUri;
                HttpWrapper.g_bDevEnv = bDevEnv;
                InitLocalPath(m_bDevEnv, sPro);
                FileLogFunc.UsingLog(sPro);
                FileLogFunc.Log($"IsHome={m_bHome} IsDevEnv{m_bDevEnv}");
            }
            catch
            { }
        }

        /// <summary>
        /// 进程启动init只调用一次
        /// </summary>
        /// <param name="sVer"></param>
        /// <param name="sGuid"></param>
        public static async Task InitAsync(string sVer, string sDevice, string sZenteRixUA, string sGuid)
        {
            // Reading Instance here builds the service if needed, and the work runs on
            // HttpWrapper's task scheduler; awaiting returns once the values are stored and the
            // cached address lists are loaded into the static fields that Start reads.
            await
               Task.Factory.StartNew(() =>
               {
                   //初始化本地连接
                   try
                   {
                       m_sVer = sVer;
                       m_sGuid = sGuid;
                       m_sDevice = sDevice;
                       m_sZenteRixUA = sZenteRixUA;
                       FileLogFunc.Log();
                       // Passed by ref because in dev mode LoadLocalConfig replaces the lists
                       // rather than filling the existing ones.
                       LoadLocalConfig(m_bDevEnv, ref g_vZenterixIps, ref g_vMasterIps);
                   }
                   catch
                   { }
               }, CancellationToken.None, TaskCreationOptions.None, Instance.m_httpWrapper.HttpTaskScheduler);
        }

        /// <summary>
        /// 调用Init再调用
        /// </summary>
        public void Start()
        {
            try
            {
                FileLogFunc.Log();
            }
            catch
            { }

            try
            {
                // A fresh list on each call, since the heartbeat runs Start again after a
                // disconnect; cached addresses go first, so their connection tasks are queued
                // ahead of the built-in ones.
                List<string> vUris = new List<string>();

                // Home mode uses the cached HY addresses, followed by the built-in host names and
                // addresses outside the dev environment. In the dev environment only the cached
                // list is used, and LoadLocalConfig has set that list to the dev WebSocket URI.
                if (m_bHome)
                {
                    if (g_vZenterixIps != null && g_vZenterixIps.Count > 0)
                    {
                        vUris.AddRange(g_vZenterixIps);
                    }

                    if (!m_bDevEnv)
                    {
                        //第一次如果网络不好本时，先采用IP连接后面文档再去解析
                        vUris.Add("ws-a.live-service.example");
                        vUris.Add("wsapi.live-service.example");
                        vUris.Add("cdnws.live-service.example");
                        vUris.Add("203.0.113.10");
                        vUris.Add("203.0.113.11");
                        vUris.Add("203.0.113.12");
                        vUris.Add("203.0.113.13");
                        vUris.Add("203.0.113.14");
                        vUris.Add("203.0.113.15");
                        vUris.Add("203.0.113.16");
                    }
                }
                else
                {
                    // The other mode uses the cached MS addresses followed by fixed hosts, which
                    // are added in dev mode as well.
                    if (g_vMasterIps != null && g_vMasterIps.Count > 0)
                    {
                        vUris.AddRange(g_vMasterIps);
                    }

                    vUris.Add("wsapi.global-service.example");
                    vUris.Add("wsapi-intl.global-service.example");
                    vUris.Add("203.0.113.20");
                    vUris.Add("203.0.113.21");
                }

                // The same list goes to the HTTP side and to the socket race.
                m_httpWrapper.InitProxy(vUris);

                InitWsLogic(vUris);
                StartHeart();
            }
            catch
            { }

        }

        /// <summary>
        /// 获取请求id
        /// </summary>
        /// <returns></returns>
        private int RandomId()
        {
            // Ids come from a counter, not from randomness. Each call adds one under reqLock and
            // wraps back to 1 once it passes 900000, so ids run from 1 to 900000. Example: 900000
            // becomes 900001, fails the check and becomes 1. Req and JceReq share this counter.
            lock (reqLock)
            {
                ++iReqId;
                if (iReqId > 900000)
                {
                    iReqId = 1;
                }
                return iReqId;
            }
        }

        #region 发送请求

        /// <summary>
        /// Guards only iReqId.
        /// </summary>
        private readonly object reqLock = new object();
        /// <summary>
        /// Guards m_mapReq, which Req's task writes and the reply thread reads and removes from.
        /// </summary>
        internal readonly object mapLock = new object();
        /// <summary>
        /// Pending TafReq entries keyed by request id, held until the reply thread matches them.
        /// </summary>
        internal Dictionary<int, TafReq> m_mapReq = new Dictionary<int, TafReq>();
        /// <summary>
        /// Req and JceReq send on this scheduler, so a caller gets the id back at once and never
        /// waits for the network.
        /// </summary>
        private SchedulerBase ReqTaskScheduler = new SchedulerBase(1, ThreadPriority.Normal);
        /// <summary>
        /// Guards m_mapJceReq.
        /// </summary>
        internal object mapJceLock = new object();
        /// <summary>
        /// Pending JceReq entries use long keys because replies carry lRequestId as a long; the int
        /// ids widen on insert.
        /// </summary>
        internal Dictionary<long, JceReq> m_mapJceReq = new Dictionary<long, JceReq>();

        /// <summary>
        /// 发包
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public int Req(TafReq req)
        {

            // The id is taken before the task starts so it can be returned at once; the callback
            // runs on another thread and may fire before or after the caller sees the id.
            int iReqId = RandomId();
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The id is written into the packet so that a reply carrying it can be
                        // matched to this entry by TaskRunWsRsp.
                        req.reqPack.RequestId = iReqId;

                        // Stored before sending so that a fast reply finds it; an entry left under
                        // the same id, possible once the counter wraps, is replaced.
                        lock (mapLock)
                        {
                            if (m_mapReq.ContainsKey(req.reqPack.RequestId))
                            {
                                m_mapReq.Remove(req.reqPack.RequestId);
                            }
                            m_mapReq[req.reqPack.RequestId] = req;
                        }

                        // Send time in DateTime ticks, which are 100 ns units.
                        req.lReqTime = DateTime.Now.Ticks;

                        // In WS mode the packet is sent only if a socket is connected; otherwise
                        // the callback gets iSuccess -3 at once and nothing is sent.
                        if (req.eReqMode == ReqMode.WS)
                        {
                            if (curWS != null)
                            {
                                if (req.reqPack != null)
                                {
                                    req.eReqMode = ReqMode.WS;
                                    WSPackSend(req);
                                }
                            }
                            else
                            {
                                //至少有一个通道，不然不发
                                TafRsp rsp = new TafRsp();
                                rsp.iSuccess = -3;
                                rsp.eReqMode = ReqMode.WS;
                                rsp.reqContext = req.reqContext;
                                req.OnCallRsp?.Invoke(rsp);
                            }
                        }
                        else if (req.eReqMode == ReqMode.Http)
                        {
                            // HTTP mode goes straight to HttpWrapper, whether or not a socket is
                            // open.
                            m_httpWrapper?.HttpPackSend(req);
                        }
                        else if (req.eReqMode == ReqMode.WSAndHttp)
                        {
                            // With a socket, WSAndHttp sends over both channels and keeps its
                            // mode, so the reply thread still sees WSAndHttp; without one the mode
                            // becomes Http and only HTTP is used.
                            if (curWS != null)
                            {
                                WSPackSend(req);
                            }
                            else
                            {
                                req.eReqMode = ReqMode.Http;
                            }
                            m_httpWrapper?.HttpPackSend(req);
                        }
                        else if (req.eReqMode == ReqMode.Default)
                        {
                            // Default picks one channel and records it in eReqMode: the socket
                            // when connected, otherwise HTTP. Example: with no socket, eReqMode
                            // becomes Http before HttpPackSend.
                            if (curWS != null)
                            {
                                req.eReqMode = ReqMode.WS;
                                WSPackSend(req);

                            }
                            else
                            {
                                req.eReqMode = ReqMode.Http;
                                m_httpWrapper?.HttpPackSend(req);
                            }
                        }
                        FileLogFunc.Log($"reqId={iReqId} reqMode={req.eReqMode} func={req.reqPack.FuncName}");
                    }
                    catch
                    { }
                }, CancellationToken.None, TaskCreationOptions.None, ReqTaskScheduler);
            }
            catch
            { }

            // Returned even if starting the task failed, in which case nothing is sent.
            return iReqId;
        }

        /// <summary>
        /// 走jce接收
        /// </summary>
        public int JceReq(int cmdId, JceReq req)
        {
            // Shares RandomId with Req, so both use the same id range of 1 to 900000.
            int iReqId = RandomId();
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Stored under the local id before sending, because JceCallBack matches the
                    // reply by the command's lRequestId.
                    lock (mapJceLock)
                    {
                        if (m_mapJceReq.ContainsKey(iReqId))
                        {
                            m_mapJceReq.Remove(iReqId);
                        }
                        m_mapJceReq[iReqId] = req;
                    }

                    req.lReqTime = DateTime.Now.Ticks;

                    // Only WS mode is handled here: with a socket and a non-null reqStruct, the
                    // struct is sent under cmdId; with no socket, the callback gets -3. In any
                    // other mode the request is only stored and logged.
                    if (req.eReqMode == ReqMode.WS)
                    {
                        if (curWS != null)
                        {
                            if (req.reqStruct != null)
                            {
                                req.eReqMode = ReqMode.WS;
                                WSJceSend(iReqId, cmdId, req.reqStruct);
                            }
                        }
                        else
                        {
                            //至少有一个通道，不然不发
                            JceRsp rsp = new JceRsp();
                            rsp.iSuccess = -3;
                            rsp.eReqMode = ReqMode.WS;
                            rsp.reqContext = req.reqContext;
                            req.OnCallRsp?.Invoke(rsp);
                        }
                    }

                    FileLogFunc.Log($"reqId={iReqId} reqMode={req.eReqMode} cmdid={cmdId}");
                }
                catch
                { }
            }, CancellationToken.None, TaskCreationOptions.None, ReqTaskScheduler);

            return iReqId;
        }

        #endregion
        #endregion

        #region 处理响应的逻辑

        /// <summary>
        /// Guards reads and writes of curWS in the connect, close and check methods.
        /// </summary>
        internal object wsLock = new object();
        /// <summary>
        /// Decoded WUP replies from the receive handler, drained by TaskRunWsRsp.
        /// </summary>
        private BlockingCollection<UniPacket> m_vWsRspList = new BlockingCollection<UniPacket>();
        /// <summary>
        /// Push items from the receive handler, drained by TaskRunWsPush in arrival order.
        /// </summary>
        private BlockingCollection<WSPushItem> m_vWsPushList = new BlockingCollection<WSPushItem>();

        /// <summary>
        /// The one connected socket, where null means none. It is set by the first
        /// DoLaunchConnected to win and cleared by DoLaunchWsClosed; the heartbeat reconnects while
        /// it is null.
        /// </summary>
        internal Ws4Wrapper curWS = null;

        /// <summary>
        /// Called on the push thread with each push's iUri and payload bytes; if it is null, pushes
        /// are dropped.
        /// </summary>
        public Action<long, List<byte>> wsPushAction { get; set; }
        /// <summary>
        /// Raised with true when a socket becomes current and with false when it closes.
        /// </summary>
        public Action<bool> ActWsConnected { get; set; }

        /// <summary>
        /// Starts one connection attempt per URI on HttpWrapper's scheduler, skipping the rest once
        /// a socket is current. Each task checks again before opening, and Open receives
        /// DoLaunchWsIsCheck and DoLaunchConnected as callbacks, so several sockets may try at once
        /// while only the first to connect becomes curWS. Example: with three URIs and none
        /// connected, three tasks start; if the second connects first, the other two get false from
        /// DoLaunchConnected.
        /// </summary>
        private void InitWsLogic(List<string> vUris)
        {
            FileLogFunc.Log(@$"vUri count={vUris.Count}");
            foreach (var v in vUris)
            {
                if (DoLaunchWsIsCheck())
                {
                    continue;
                }
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (!DoLaunchWsIsCheck())
                        {
                            Ws4Wrapper wsWrap = new Ws4Wrapper(m_sPro, m_sVer);
                            wsWrap.Open(v, DoLaunchWsIsCheck, DoLaunchConnected);
                        }
                    }
                    catch
                    { }
                }, CancellationToken.None, TaskCreationOptions.None, m_httpWrapper.HttpTaskScheduler);
            }
        }

        /// <summary>
        /// Reports whether a socket is current by reading curWS under wsLock; it is used to skip or
        /// abandon connection attempts.
        /// </summary>
        private bool DoLaunchWsIsCheck()
        {
            bool retWs = false;

            lock (wsLock)
            {
                retWs = curWS != null;
            }
            return retWs;
        }

        /// <summary>
        /// 某个网络已经连上,外面决定是否继续让它自动重连
        /// </summary>
        /// <param name="wsWrap"></param>
        private bool DoLaunchConnected(Ws4Wrapper wsWrap, WebSocketCommand cmd)
        {
            // True only for the wrapper that becomes curWS; every other wrapper gets false.
            bool bRetUse = false;
            try
            {
                // Checked outside wsLock and again inside it, so two sockets connecting together
                // cannot both become current.
                if (curWS == null)
                {
                    lock (wsLock)
                    {
                        if (curWS == null)
                        {
                            curWS = wsWrap;

                            // Only the winning wrapper gets these receive and close handlers here.
                            wsWrap.wsReceivedAction = DoLaunchWsReceived;
                            wsWrap.wsCloseAction = DoLaunchWsClosed;

                            ActWsConnected?.Invoke(true);

                            bRetUse = true;
                            FileLogFunc.Log($"type={wsWrap.m_sType} uri={wsWrap.m_sUri}");
                            // cmd is the command the wrapper passes on connect; its payload is
                            // decoded as an address lookup reply and cached, at most once per
                            // process.
                            SaveIPToXml(m_bDevEnv, ref cmd);
                        }
                    }
                }
            }
            catch
            { }

            return bRetUse;
        }

        private void DoLaunchWsClosed(string uri)
        {
            try
            {
                lock (wsLock)
                {
                    // Clearing curWS lets the next heartbeat tick run Start and reconnect; pending
                    // requests stay in their maps.
                    curWS = null;
                }
                // Subscribers hear of the drop after the lock is released.
                ActWsConnected?.Invoke(false);
            }
            catch
            { }
        }

        /// <summary>
        /// Decodes each binary frame as a WebSocketCommand, then routes it by iCmdType. WUP replies
        /// become UniPackets on m_vWsRspList; a single push, or each item of a V2 push, becomes a
        /// WSPushItem on m_vWsPushList, so a V2 frame with three items queues three. Room-update
        /// and the other listed types go to JceCallBack. Unlisted types, empty frames and decode
        /// errors are dropped. Queuing keeps this handler short and leaves callbacks to the
        /// consumer threads.
        /// </summary>
        private void DoLaunchWsReceived(DataReceivedEventArgs e)
        {
            try
            {
                if (e == null || e.Data == null)
                {
                    return;
                }

                JceInputStream jis = new JceInputStream(e.Data);
                WebSocketCommand cmd = new WebSocketCommand();
                cmd.ReadFrom(jis);
                if (cmd == null || cmd.vData == null)
                {
                    return;
                }

                int cmdType = cmd.iCmdType;
                switch (cmdType)
                {
                    case (int)EWebSocketCommandType.EWSCmd_WupRsp:
                        {
                            UniPacket os = new UniPacket();
                            os.Decode(cmd.vData.ToArray());
                            m_vWsRspList.Add(os);
                        }
                        break;
                    case (int)EWebSocketCommandType.EWSCmdS2C_MsgPushReq:
                        {
                            JceInputStream jisTep = new JceInputStream(cmd.vData.ToArray());
                            WSPushMessage push = new WSPushMessage();
                            push.ReadFrom(jisTep);
                            WSPushItem wsPush = new WSPushItem
                            {
                                iUri = push.iUri,
                                vData = push.sMsg
                            };
                            m_vWsPushList.Add(wsPush);
                        }
                        break;
                    case (int)EWebSocketCommandType.EWSCmdS2C_MsgPushReq_V2:
                        {
                            JceInputStream jisTep = new JceInputStream(cmd.vData.ToArray());
                            WSPushMessage_V2 push = new WSPushMessage_V2();
                            push.ReadFrom(jisTep);
                            if (push.vMsgItem != null && push.vMsgItem.Count > 0)
                            {
                                foreach (var item in push.vMsgItem)
                                {
                                    WSPushItem wsPush = new WSPushItem
                                    {
                                        iUri = item.iUri,
                                        vData = item.sMsg
                                    };
                                    m_vWsPushList.Add(wsPush);
                                }
                            }
                        }
                        break;
                    case (int)EWebSocketCommandType.EWSCmdS2C_RoomUpdateRsp:
                    case 15:
                    case 17:
                    case 19:
                        {
                            JceCallBack(cmd);
                            break;
                        }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Finds and removes, under mapJceLock, the pending JceReq whose id matches the command's
        /// lRequestId, then calls its callback with the whole command in retCmd and iSuccess 0. A
        /// reply with no matching entry, such as a second reply for the same id, is ignored.
        /// </summary>
        private void JceCallBack(WebSocketCommand cmd)
        {
            try
            {
                JceReq jceReq = null;
                lock (mapJceLock)
                {
                    if (m_mapJceReq.ContainsKey(cmd.lRequestId))
                    {
                        jceReq = m_mapJceReq[cmd.lRequestId];
                        m_mapJceReq.Remove(cmd.lRequestId);
                    }
                }

                if (jceReq != null)
                {
                    JceRsp rsp = new JceRsp();
                    rsp.iSuccess = cmd != null ? 0 : -2;
                    rsp.eReqMode = ReqMode.WS;
                    rsp.reqContext = jceReq.reqContext;
                    rsp.retCmd = cmd;
                    jceReq.OnCallRsp?.Invoke(rsp);
                }
            }
            catch
            { }
        }

        #region 心跳逻辑

        private System.Timers.Timer m_heartTimer = null;
        /// <summary>
        /// Creates and starts the heartbeat timer on the first call only; later calls, including
        /// those made through the timer's own Start, find it set and do nothing.
        /// </summary>
        private void StartHeart()
        {
            if (m_heartTimer == null)
            {
                // Made once, by the first Start, and never stopped. The interval is 10 seconds,
                // 10 × 1000 ms. On each tick the timer either sends a heartbeat or, if no socket
                // is open, runs Start again to reconnect using the URI list.
                m_heartTimer = new System.Timers.Timer(10 * 1000);  //10秒
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so this handler runs
                // alongside Req and the two consumer threads.
                m_heartTimer.Elapsed += (s, e) =>
                {
                    try
                    {
                        if (curWS != null)
                        {
                            curWS?.WSHeart();
                        }
                        else if (curWS == null)
                        {
                            FileLogFunc.Log(@" retry connected ...");
                            Start();
                        }
                    }
                    catch
                    { }
                };
                if (!m_heartTimer.Enabled)
                {
                    m_heartTimer.Start();
                    FileLogFunc.Log(@" Start ...");
                }
            }
        }

        /// <summary>
        /// Stops the timer without clearing it, so StartHeart, which checks only for null, will not
        /// start it again.
        /// </summary>
        private void StopHeart()
        {
            try
            {
                m_heartTimer?.Stop();
                FileLogFunc.Log();
            }
            catch
            { }
        }
        #endregion

        #region 请求发送
        /// <summary>
        /// Sends reqPack over the current socket, if there is one; a socket closing between the
        /// check in Req and this call makes the call do nothing.
        /// </summary>
        private void WSPackSend(TafReq req)
        {
            try
            {
                curWS?.WSSend(ref req.reqPack);
            }
            catch
            { }
        }

        /// <summary>
        /// Sends a JCE struct with its request id and command id over the current socket, if there
        /// is one.
        /// </summary>
        private void WSJceSend(int reqId, int cmdid, JceStruct jce)
        {
            try
            {
                curWS?.WSSend(reqId, cmdid, jce);
            }
            catch
            { }
        }

        #endregion

        #region tasklogic

        /// <summary>
        /// 处理rsp应答
        /// </summary>
        private void TaskRunWsRsp()
        {
            // A dedicated background thread, which does not keep the process alive, that blocks on
            // the queue and handles replies one at a time in arrival order.
            new Thread(() =>
            {
                while (true)
                {
                    try {
                    // A timeout of -1 waits without limit, so the loop sleeps until a reply
                    // arrives.
                    if (m_vWsRspList.TryTake(out UniPacket retPack, -1))
                        {
                            if (retPack != null)
                            {
                                TafReq tafReq = null;
                                lock (mapLock)
                                {
                                    // A reply whose id has no entry, such as one for a request
                                    // already answered, is only logged.
                                    if (m_mapReq.ContainsKey(retPack.RequestId))
                                    {
                                        tafReq = m_mapReq[retPack.RequestId];
                                        //双发的请求,要等2个返回
                                        if (tafReq.eReqMode == ReqMode.WSAndHttp)
                                        {
                                            //第一个包回来
                                            if (tafReq.iHandled == 0 && retPack == null)
                                            {
                                                tafReq.iHandled = 1;
                                                tafReq = null;//还等http返回
                                            }
                                            else
                                            {
                                                // A WSAndHttp entry is removed here when its socket
                                                // reply arrives.
                                                m_mapReq.Remove(tafReq.reqPack.RequestId);
                                            }
                                        }
                                        else if (tafReq.eReqMode == ReqMode.WS)
                                        {
                                            // A WS entry is removed on its reply; entries in other
                                            // modes stay in the map.
                                            m_mapReq.Remove(tafReq.reqPack.RequestId);
                                        }
                                    }
                                    else
                                    {
                                        FileLogFunc.Log($"m_mapReq no contain key {retPack.RequestId}");
                                    }
                                }

                                // The callback runs after mapLock is released, so Req's task can
                                // store new entries in the meantime.
                                if (tafReq != null)
                                {
                                    TafRsp rsp = new TafRsp();
                                    rsp.iSuccess = retPack != null ? 0 : -2;
                                    rsp.eReqMode = ReqMode.WS;
                                    rsp.reqContext = tafReq.reqContext;
                                    rsp.retPack = retPack;
                                    if (retPack != null)
                                    {
                                        // retCode is read from the packet, with -1 as the default
                                        // when the value is missing.
                                        rsp.retCode = retPack.Get<int>("", -1);
                                    }
                                    else
                                    {
                                        rsp.iSuccess = -2;
                                    }
                                    // The callback runs on this thread, so a slow callback delays
                                    // every later reply.
                                    tafReq.OnCallRsp?.Invoke(rsp);

                                    try
                                    {
                                        FileLogFunc.Log($"reqid={tafReq.reqPack.RequestId} eReqMode={ReqMode.WS} iSuccess={(retPack != null ? 0 : -2)} func={tafReq.reqPack.FuncName}");
                                    }
                                    catch
                                    { }
                                }
                                else
                                {
                                    FileLogFunc.Log($"TaskRunWsRsp tafReq == null");
                                }
                            }
                            else
                            {
                                FileLogFunc.Log($"TaskRunWsRsp retPack == null");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        FileLogFunc.Log($"TaskRunWsRsp Exception {e.Message}");
                    }
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 处理推送消息
        /// </summary>
        private void TaskRunWsPush()
        {
            // Same pattern as the reply thread: one background thread takes pushes in arrival
            // order and calls wsPushAction for each.
            new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        if ((m_vWsPushList.TryTake(out WSPushItem pushItem, -1)) && pushItem != null)
                        {
                            wsPushAction?.Invoke(pushItem.iUri, pushItem.vData);
                        }
                    }
                    catch (Exception e)
                    {
                        FileLogFunc.Log($"TaskRunWsPush Exception {e.Message}");
                    }
                }
            })
            { IsBackground = true }.Start();
        }

        #endregion

        #region ws静态推送

        /// <summary>
        /// Joins or leaves the two groups for one id, built as chat:&lt;id&gt; and live:&lt;id&gt;;
        /// for lPid 42 they are chat:42 and live:42. The request is JCE-encoded, wrapped in a
        /// WebSocketCommand of the register or unregister type and sent as raw bytes. With no
        /// socket nothing is sent, but the log line is still written.
        /// </summary>
        public void WsRegister(long lPid, bool bReg)
        {
            try
            {
                string log = "";
                if (bReg)
                {
                    WSRegisterGroupReq req = new WSRegisterGroupReq();
                    req.vGroupId = new List<string> { $"chat:{lPid}", $"live:{lPid}" };
                    req.sToken = "";
                    WSPacketEncode(req, EWebSocketCommandType.EWSCmdC2S_RegisterGroupReq, out byte[] data);
                    curWS?.ByteSend(ref data);
                    log = "register group ";
                }
                else
                {
                    WSUnRegisterGroupReq req = new WSUnRegisterGroupReq();
                    req.vGroupId = new List<string> { $"chat:{lPid}", $"live:{lPid}" };
                    WSPacketEncode(req, EWebSocketCommandType.EWSCmdC2S_UnRegisterGroupReq, out byte[] data);
                    curWS?.ByteSend(ref data);
                    log = "unregister group ";
                }
                log = log + " pid:" + lPid.ToString();
                FileLogFunc.Log(log);
            }
            catch { }
        }

        /// <summary>
        /// Works like WsRegister but for a single group name used exactly as given.
        /// </summary>
        public void WsGlobalRegister(string sGroup, bool bReg)
        {
            try
            {
                string strlog = "";
                if (bReg)
                {
                    WSRegisterGroupReq req = new WSRegisterGroupReq();
                    req.vGroupId = new List<string> { sGroup };
                    req.sToken = "";
                    WSPacketEncode(req, EWebSocketCommandType.EWSCmdC2S_RegisterGroupReq, out byte[] data);
                    curWS?.ByteSend(ref data);
                    strlog = "register global group ";
                }
                else
                {
                    WSUnRegisterGroupReq req = new WSUnRegisterGroupReq();
                    req.vGroupId = new List<string> { sGroup };
                    WSPacketEncode(req, EWebSocketCommandType.EWSCmdC2S_UnRegisterGroupReq, out byte[] data);
                    curWS?.ByteSend(ref data);
                    strlog = "unregister global group ";
                }
                strlog += sGroup;
                FileLogFunc.Log(strlog);
            }
            catch
            {

            }
        }

        #endregion

        #region 协议处理

        /// <summary>
        /// Encodes in two layers. The body's WriteTo, found by reflection because T has no
        /// constraint, writes it to one stream; those bytes become vData of a WebSocketCommand with
        /// the given type, and the command is written to a second stream to give data. If T has no
        /// WriteTo the body is empty; if anything throws, data is null.
        /// </summary>
        private void WSPacketEncode<T>(T packet, EWebSocketCommandType type, out byte[] data)
        {
            try
            {
                MethodInfo method = typeof(T).GetMethod("WriteTo");
                JceOutputStream oos1 = new JceOutputStream();
                if (method != null)
                {
                    method.Invoke(packet, new object[] { oos1 });
                }

                WebSocketCommand cmd = new WebSocketCommand();
                cmd.iCmdType = (int)(type);
                cmd.vData = new List<byte>(oos1.toByteArray());
                JceOutputStream oos2 = new JceOutputStream();
                cmd.WriteTo(oos2);
                data = oos2.toByteArray();
            }
            catch
            {
                data = null;
            }
        }

        #endregion

        #region 域名配置

        /// <summary>
        /// Full path of the cached address file, set by InitLocalPath.
        /// </summary>
        private static string g_sLocalXMLPath = "";
        /// <summary>
        /// Set once the first lookup reply is cached, so later connections do not rewrite the file.
        /// </summary>
        private static bool g_bSavedIP = false;

        /// <summary>
        /// Builds the path ApplicationData\&lt;product&gt;\LocalNetConfig.xml and creates the
        /// product folder if needed.
        /// </summary>
        private static void InitLocalPath(bool bDev, string sPro)
        {
            try
            {
                string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var path = Path.Combine(sFolder, sPro);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                g_sLocalXMLPath = $"{sFolder}\\{sPro}\\LocalNetConfig.xml";
            }
            catch
            { }
        }

        /// <summary>
        /// Writes a new file, replacing any old one, with a Root element holding an HY section for
        /// the first list and an MS section for the second; a null or empty list leaves its section
        /// out. Each address is stored as the namespace URI of an IP element, which is where
        /// LoadLocalConfig reads it, so the two methods must change together. Example: one address
        /// in each list gives Root with HY and MS, each holding one IP element.
        /// </summary>
        internal static void SaveLocal(ref List<string> vZenterixIps, ref List<string> vMasterIps)
        {
            try
            {
                var doc = new XmlDocument();
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(xmldecl);

                XmlElement rootElem = doc.CreateElement("Root");
                doc.AppendChild(rootElem);

                if (vZenterixIps != null && vZenterixIps.Count > 0)
                {
                    XmlElement hyElem = doc.CreateElement("HY");
                    foreach (var v in vZenterixIps)
                    {
                        XmlElement ipElem = doc.CreateElement("IP", v);
                        hyElem.AppendChild(ipElem);
                    }
                    rootElem.AppendChild(hyElem);
                }

                if (vMasterIps != null && vMasterIps.Count > 0)
                {
                    XmlElement msElem = doc.CreateElement("MS");
                    foreach (var v in vMasterIps)
                    {
                        XmlElement ipElem = doc.CreateElement("IP", v);
                        msElem.AppendChild(ipElem);
                    }
                    rootElem.AppendChild(msElem);
                }

                doc.Save(g_sLocalXMLPath);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Outside dev, makes sure both lists exist, then appends each HY address to the first list
        /// and each MS address to the second; with no file, both stay as they were. In dev it
        /// ignores the file and replaces both lists with the dev WebSocket and HTTP URIs. Because
        /// it appends, a second call adds the same addresses again.
        /// </summary>
        internal static void LoadLocalConfig(bool bDev, ref List<string> vWsIps, ref List<string> vWupIps)
        {
            try
            {
                if (!bDev)
                {
                    //通过线上的缓存文件读
                    if (vWsIps == null)
                    {
                        vWsIps = new List<string>();
                    }

                    if (vWupIps == null)
                    {
                        vWupIps = new List<string>();
                    }

                    if (!System.IO.File.Exists(g_sLocalXMLPath))
                    {
                        return;
                    }

                    XmlDocument doc = new XmlDocument();
                    doc.Load(g_sLocalXMLPath);
                    var root = doc.DocumentElement;
                    foreach (XmlNode node1 in root.ChildNodes)
                    {
                        if (node1.Name == "HY")
                        {
                            foreach (XmlNode node2 in node1.ChildNodes)
                            {
                                // The address is read from the namespace URI because SaveLocal
                                // stores it there, not as element text.
                                var ip = node2.NamespaceURI;
                                vWsIps.Add(ip);
                            }
                        }
                        else if (node1.Name == "MS")
                        {
                            foreach (XmlNode node2 in node1.ChildNodes)
                            {
                                var ip = node2.NamespaceURI;
                                vWupIps.Add(ip);
                            }
                        }
                    }
                }
                else
                {
                    vWsIps = new List<string> { m_sDevWSUri };
                    vWupIps = new List<string> { m_sDevHttpUri };
                }
                FileLogFunc.Log($"bDev={bDev}");
            }
            catch
            { }
        }

        /// <summary>
        /// 保存连接成功的IP
        /// </summary>
        /// <param name="bDev"></param>
        /// <param name="cmd"></param>
        private static void SaveIPToXml(bool bDev, ref WebSocketCommand cmd)
        {
            try
            {
                if (bDev)
                {
                    //开发环境本身ip就确定了，不保存，避免污染
                    return;
                }
                // Only the first usable reply is cached per process. The flag is set after the
                // decode checks pass, so a reply without mDomain2Ip leaves the next connection
                // free to try.
                if (!g_bSavedIP)
                {
                    UniPacket p = new UniPacket();
                    p.Decode(cmd.vData.ToArray());
                    QueryHttpDnsRsp queryRsp = WupHelper.PacketToResp<QueryHttpDnsRsp>(p);
                    if (queryRsp == null || queryRsp.mDomain2Ip == null)
                    {
                        return;
                    }
                    g_bSavedIP = true;
                    List<string> vZenterix = null;
                    // Each list comes from one fixed host key; a missing key leaves that list
                    // null, and SaveLocal then omits its section.
                    if (queryRsp.mDomain2Ip.ContainsKey("cdnws.api.zenterix.com"))
                    {
                        vZenterix = queryRsp.mDomain2Ip["cdnws.api.zenterix.com"].vIp;
                    }

                    List<string> vMaster = null;
                    if (queryRsp.mDomain2Ip.ContainsKey("wsapi.master.live"))
                    {
                        vMaster = queryRsp.mDomain2Ip["wsapi.master.live"].vIp;
                    }

                    NetService.SaveLocal(ref vZenterix, ref vMaster);
                    FileLogFunc.Log($"bDev={bDev}");
                }
            }
            catch
            { }
        }

        #endregion
        #endregion
    }
}

namespace BelvaTra.NetService.Utils
{
    /// <summary>
    /// Holds log lines in a concurrent queue so any thread can add one without waiting on disk; a
    /// single writer loop started by Init appends them to the file in batches.
    /// </summary>
    internal class FileLog
    {
        /// <summary>
        /// Empty until Init runs; lines logged earlier wait in the queue and are written once the
        /// writer starts.
        /// </summary>
        private string sFileName = "";

        private readonly ConcurrentQueue<string> _cache = new ConcurrentQueue<string>();

        public FileLog()
        {
        }

        /// <summary>
        /// Puts the log at ApplicationData\&lt;product&gt;\Log\&lt;yyyy_MM_dd&gt;\Netservice.log.
        /// The date is taken once, here, so a long run keeps writing to the first day's folder. Two
        /// blank lines mark the start of a new run, and then the writer loop is started.
        /// </summary>
        public void Init(string sPro)
        {
            try
            {
                var path = $"{sPro}\\Log\\{DateTime.Now.ToString("yyyy_MM_dd")}";
                var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var applicationPath = Path.Combine(localAppData, path);
                if (!Directory.Exists(applicationPath))
                {
                    Directory.CreateDirectory(applicationPath);
                }
                sFileName = $"{applicationPath}\\Netservice.log";
                _cache.Enqueue(" ");
                _cache.Enqueue(" ");

                WriteToFile();
            }
            catch
            { }
        }

        /// <summary>
        /// Runs an endless loop that drains whatever the queue holds every 100 ms and appends it
        /// with one AppendAllLinesAsync call, so lines keep their queue order. The file is created
        /// first if missing. Errors in one pass are swallowed and the loop goes on, with
        /// Thread.Sleep blocking the pool thread it runs on.
        /// </summary>
        private void WriteToFile()
        {
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    if (!File.Exists(sFileName))
                    {
                        using (FileStream fs = File.Open(sFileName, FileMode.OpenOrCreate))
                        {
                        }
                    }

                    while (true)
                    {
                        try
                        {
                            if (_cache.Count > 0)
                            {
                                var logs = new List<string>(Math.Max(_cache.Count, 10));
                                while (_cache.TryDequeue(out var log))
                                {
                                    logs.Add(log);
                                }

                                if (logs.Count > 0)
                                {
                                    await File.AppendAllLinesAsync(sFileName, logs);
                                }
                            }
                            Thread.Sleep(100);
                        }
                        catch
                        {

                        }

                    }
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Formats a line with the time to the millisecond, the managed thread id, and the class
        /// and method found iStep frames up the stack, then queues it. iStep 1 names the direct
        /// caller; FileLogFunc passes 2 to skip its own frame.
        /// </summary>
        public void Log(string sLog = "", int iStep = 1)
        {
            try
            {
                var idThread = Thread.CurrentThread.ManagedThreadId;
                var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");
                var stackFrame = new System.Diagnostics.StackFrame(iStep);
                var method = stackFrame.GetMethod();
                var className = method.DeclaringType.FullName;
                var methodName = method.Name;
                var str = $"{now}  [{idThread}]  [Info]  {className}::{methodName}  {sLog}";
                _cache.Enqueue(str);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Static front for one shared FileLog, so every class logs into the same queue and file.
    /// </summary>
    public static class FileLogFunc
    {
        private static FileLog _fileLog = new FileLog();

        /// <summary>
        /// Called from InitNetEnv to set the file path and start writing.
        /// </summary>
        public static void UsingLog(string sPro)
        {
            try
            {
                _fileLog.Init(sPro);
            }
            catch
            { }
        }

        /// <summary>
        /// Passes step 2 so the logged method is the one that called this wrapper, not the wrapper
        /// itself.
        /// </summary>
        public static void Log(string sLog = "")
        {
            try
            {
                _fileLog.Log(sLog, 2);
            }
            catch
            { }
        }

    }
}
