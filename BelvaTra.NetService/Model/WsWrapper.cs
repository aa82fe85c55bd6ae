using BelvaTra.NetService.Net;
using BelvaTra.NetService.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Threading.Tasks;
using WebSocket4Net;
using Wup;
using Wup.Jce;

namespace BelvaTra.NetService.Model {
    /// <summary>
    /// Keeps the URI it was opened with, scheme included.
    /// </summary>
    class WsWebsocket : WebSocket4Net.WebSocket {
        public WsWebsocket(string uri) : base(uri, sslProtocols: SslProtocols.None) {
            WsUri = uri;
        }
        public string WsUri {
            get;
            set;
        }
    }
    internal class Ws4Wrapper {
        /// <summary>
        /// The two racing attempts; each is set to null when its Closed event fires.
        /// </summary>
        WsWebsocket m_wssCon, m_wsCon;
        internal string m_sUri = "";
        /// <summary>
        /// Empty until a register reply is accepted, then "wss" or "ws". It decides which
        /// connection every public send uses and whose close is reported.
        /// </summary>
        internal string m_sType = "";
        /// <summary>
        /// Together with m_sCha, placed in the launch request's sUA as pc_exe&amp;ver&amp;cha.
        /// </summary>
        private string m_sVer = "";
        private string m_sCha = "";
        internal Ws4Wrapper(string ver, string cha) {
            m_sVer = ver;
            m_sCha = cha;
        }
        internal Action<string> wsCloseAction {
            get;
            set;
        }
        /// <summary>
        /// Once set, it receives every incoming frame from either connection, and DoCheckConnect is
        /// no longer run.
        /// </summary>
        internal Action<DataReceivedEventArgs> wsReceivedAction {
            get;
            set;
        }
        /// <summary>
        /// Supplied by Open and treated as true once a connection has been accepted. While it is
        /// true, new attempts are skipped and late connections are closed.
        /// </summary>
        private Func<bool> WsIsChecked;
        /// <summary>
        /// Supplied by Open. It is given the register reply and returns false to reject the
        /// connection, which is then closed.
        /// </summary>
        private Func<Ws4Wrapper, ZENTERIX.WebSocketCommand, bool> WsSetConnected;
        /// <summary>
        /// uri is a host, without a scheme, because the schemes are prefixed here. The caller
        /// blocks for up to about one second. Opening continues in the background, so a connection
        /// may be accepted after Open returns.
        /// </summary>
        internal void Open(string uri, Func<bool> funcCheck, Func<Ws4Wrapper, ZENTERIX.WebSocketCommand, bool> funcSet) {
            try {
                m_sUri = uri;
                WsIsChecked = funcCheck;
                WsSetConnected = funcSet;
                var bNotIp = true;
                if (!WsIsChecked()) {
                    // A bare IP address gets no wss attempt and skips the first wait, going
                    // straight to plain ws.
                    if (!System.Net.IPAddress.TryParse(uri, out _)) {
                        var wssUri = String.Format("wss://{0}", uri);
                        // A host that does not form a valid absolute URI gets no connection and no
                        // log line, but the wait below still happens.
                        if (Uri.IsWellFormedUriString(wssUri, UriKind.Absolute)) {
                            m_wssCon = new WsWebsocket(wssUri);
                            m_wssCon.Opened += Wss_Opened;
                            m_wssCon.Closed += Wss_Closed;
                            m_wssCon.DataReceived += Wss_DataReceived;
                            m_wssCon.Open();
                            FileLogFunc.Log(String.Format("{0} ", wssUri));
                        }
                    } else {
                        bNotIp = false;
                    }
                }
                if (bNotIp) {
                    Task.Delay(500).Wait();
                }
                // Checked again after the wait, so no ws attempt is made if the wss connection was
                // accepted in the meantime.
                if (!WsIsChecked()) {
                    var wsUri = String.Format("ws://{0}", uri);
                    if (Uri.IsWellFormedUriString(wsUri, UriKind.Absolute)) {
                        m_wsCon = new WsWebsocket(wsUri);
                        m_wsCon.Opened += Ws_Opened;
                        m_wsCon.Closed += Ws_Closed;
                        m_wsCon.DataReceived += Ws_DataReceived;
                        m_wsCon.Open();
                        FileLogFunc.Log(String.Format("{0} ", wsUri));
                    }
                }
                System.Threading.Tasks.Task.Delay(500).Wait();
            } catch {

            }
        }
        /// <summary>
        /// Starts the launch exchange only if no connection has been accepted yet; a connection
        /// that opens late is closed at once.
        /// </summary>
        private void Ws_Opened(object sender, EventArgs e) {
            try {
                if (WsIsChecked != null && !WsIsChecked()) {
                    DoLaunch(ref m_wsCon);
                } else {
                    m_wsCon?.Close();
                }
            } catch {

            }
        }
        private void Ws_Closed(object sender, EventArgs e) {
            try {
                // Cleared before reporting, so later sends on this scheme find no connection and
                // send nothing.
                m_wsCon = null;
                var wsUri = String.Format("ws://{0}", m_sUri);
                // Only the accepted connection's close is reported; the other attempt's is not.
                if (m_sType == "ws") {
                    wsCloseAction?.Invoke(wsUri);
                }
            } catch {
            }
        }
        private void Ws_DataReceived(object sender, DataReceivedEventArgs e) {
            try {
                if (wsReceivedAction != null) {
                    wsReceivedAction?.Invoke(e);
                    return;
                }
                DoCheckConnect("ws", ref m_wsCon, ref e);
            } catch {
            }
        }
        private void Wss_Opened(object sender, EventArgs e) {
            try {
                if (WsIsChecked != null && !WsIsChecked()) {
                    DoLaunch(ref m_wssCon);
                } else {
                    m_wssCon?.Close();
                }
            } catch {

            }
        }
        private void Wss_Closed(object sender, EventArgs e) {
            try {
                m_wssCon = null;
                var wssUri = String.Format("wss://{0}", m_sUri);
                // Only the accepted connection's close is reported; the other attempt's is not.
                if (m_sType == "wss") {
                    wsCloseAction?.Invoke(wssUri);
                }
            } catch {
            }
        }
        private void Wss_DataReceived(object sender, DataReceivedEventArgs e) {
            try {
                if (wsReceivedAction != null) {
                    wsReceivedAction?.Invoke(e);
                    return;
                }
                DoCheckConnect("wss", ref m_wssCon, ref e);
            } catch {
            }
        }
        /// <summary>
        /// Decodes the frame as a WebSocketCommand and acts only on a register reply. Other frames
        /// are ignored until wsReceivedAction takes over.
        /// </summary>
        private void DoCheckConnect(string _type, ref WsWebsocket _ws, ref DataReceivedEventArgs e) {
            try {
                var jis = new JceInputStream(e.Data);
                var wsCmd = new ZENTERIX.WebSocketCommand();
                wsCmd.ReadFrom(jis);
                if (wsCmd == null || wsCmd.vData == null) {
                    return;
                }
                if (wsCmd.iCmdType == (int)ZENTERIX.EWebSocketCommandType.EWSCmd_RegisterRsp) {
                    if (!WsIsChecked()) {
                        // m_sType is set before asking the owner, so when a rejected connection is
                        // closed, its close is still reported through wsCloseAction.
                        m_sType = _type;
                        if (WsSetConnected?.Invoke(this, wsCmd) == false) {
                            // Both handlers are detached because one method serves both
                            // connections; detaching the handler that was never attached has no
                            // effect.
                            _ws.DataReceived -= Wss_DataReceived;
                            _ws.DataReceived -= Ws_DataReceived;
                            _ws?.Close();
                        }
                    } else {
                        _ws.DataReceived -= Wss_DataReceived;
                        _ws.DataReceived -= Ws_DataReceived;
                        _ws?.Close();
                    }
                }
            } catch {
            }
        }
        /// <summary>
        /// Sends the queryHttpDns launch request as the first message on a newly opened connection.
        /// sUA carries the version and channel, and vDomain holds a fixed list of two domains.
        /// </summary>
        private void DoLaunch(ref WsWebsocket _ws) {
            try {
                var launch = new ZENTERIX.QueryHttpDnsReq();
                launch.sUA = String.Format("pc_exe&{0}&{1}", m_sVer, m_sCha);
                launch.vDomain = new List<string> { "cdnws.api.zenterix.com", "wsapi.master.live" };
                var launchPack = WupHelper.MakeupPacket(launch, "launch", "queryHttpDns");
                WSSend(ref _ws, ref launchPack);
            } catch {
            }
        }
        /// <summary>
        /// Wraps an encoded UniPacket as a WupReq command without a request id and sends it on the
        /// given connection, whether or not that connection has been accepted.
        /// </summary>
        private void WSSend(ref WsWebsocket _ws, ref UniPacket pack) {
            try {
                var vTemp = pack.Encode();
                var wsCmd = new ZENTERIX.WebSocketCommand();
                wsCmd.iCmdType = (int)ZENTERIX.EWebSocketCommandType.EWSCmd_WupReq;
                wsCmd.vData = new List<byte>(vTemp);
                var jos = new JceOutputStream();
                wsCmd.WriteTo(jos);
                var outData = jos.toByteArray();
                _ws?.Send(outData, 0, outData.Length);
            } catch {
            }
        }
        /// <summary>
        /// Sets lRequestId so the reply can be matched to its pending request. It goes out on the
        /// connection whose register reply was accepted (m_sType), as do the other sends.
        /// </summary>
        internal void WSSend(ref UniPacket pack) {
            try {
                var vTemp = pack.Encode();
                var wsCmd = new ZENTERIX.WebSocketCommand();
                wsCmd.lRequestId = pack.RequestId;
                wsCmd.iCmdType = (int)ZENTERIX.EWebSocketCommandType.EWSCmd_WupReq;
                wsCmd.vData = new List<byte>(vTemp);
                var jos = new JceOutputStream();
                wsCmd.WriteTo(jos);
                var outData = jos.toByteArray();
                // Before any acceptance m_sType is empty, so the frame goes to the ws connection
                // if one exists. If "wss" was accepted and that connection has closed, nothing is
                // sent.
                if (m_sType == "wss") {
                    m_wssCon?.Send(outData, 0, outData.Length);
                } else if (m_wsCon != null) {
                    m_wsCon?.Send(outData, 0, outData.Length);
                }
            } catch {
            }
        }
        /// <summary>
        /// Unlike the UniPacket overload, the body here is the raw Jce encoding of jceObject, and
        /// the command type sent is cmdId.
        /// </summary>
        internal void WSSend(int reqId, int cmdId, Wup.Jce.JceStruct jceObject) {
            try {
                var byteData = new JceOutputStream();
                jceObject.WriteTo(byteData);

                var wsCmd = new ZENTERIX.WebSocketCommand();
                wsCmd.iCmdType = (int)ZENTERIX.EWebSocketCommandType.EWSCmd_CmdReq;
                wsCmd.lRequestId = reqId;
                wsCmd.iCmdType = cmdId;
                wsCmd.vData = new List<byte>(byteData.toByteArray());
                var jos = new JceOutputStream();
                wsCmd.WriteTo(jos);
                var outData = jos.toByteArray();
                if (m_sType == "wss") {
                    m_wssCon?.Send(outData, 0, outData.Length);
                } else if (m_wsCon != null) {
                    m_wsCon?.Send(outData, 0, outData.Length);
                }
            } catch {
            }
        }
        /// <summary>
        /// Sends bytes the caller has already framed, unchanged. There is no try block, so a send
        /// exception or a null array reaches the caller.
        /// </summary>
        internal void ByteSend(ref byte[] bytes) {
            if (m_sType == "wss") {
                m_wssCon?.Send(bytes, 0, bytes.Length);
            } else if (m_wsCon != null) {
                m_wsCon?.Send(bytes, 0, bytes.Length);
            }
        }
        /// <summary>
        /// The heartbeat frame has only its command type set and goes on the same connection as the
        /// other sends.
        /// </summary>
        internal void WSHeart() {
            try {
                var wsCmd = new ZENTERIX.WebSocketCommand();
                wsCmd.iCmdType = (int)ZENTERIX.EWebSocketCommandType.EWSCmd_HeartBeatReq;
                var jos = new JceOutputStream();
                wsCmd.WriteTo(jos);
                var outData = jos.toByteArray();
                if (m_sType == "wss") {
                    m_wssCon?.Send(outData, 0, outData.Length);
                } else if (m_wsCon != null) {
                    m_wsCon?.Send(outData, 0, outData.Length);
                }
            } catch {
            }
        }
    }
}
