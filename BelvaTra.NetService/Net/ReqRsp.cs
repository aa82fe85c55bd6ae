/*
 * Request and response records passed between callers and the HTTP and WebSocket senders. TafReq
 * and TafRsp carry UniPacket requests and their replies, JceReq and JceRsp carry raw Jce structs
 * and WebSocketCommand replies, and ReqMode selects the transport.
 */
using BelvaTra.NetService.Model;
using BelvaTra.NetService.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Wup;
using Wup.Jce;

namespace BelvaTra.NetService.Net {
    public enum ReqMode {
        Http = 0,
        WS = 1,
        /// <summary>
        /// The request goes out both ways. HttpWrapper uses iHandled so that a failed HTTP attempt
        /// does not answer a request the other path may still answer.
        /// </summary>
        WSAndHttp = 2,
        Default = 3,
    };

    public class TafReq {
        public ReqMode eReqMode {
            get;
            set;
        } = ReqMode.Default;
        /// <summary>
        /// Its RequestId is the key in NetService.m_mapReq.
        /// </summary>
        public UniPacket reqPack;
        public object reqContext {
            get;
            set;
        }
        public Action<TafRsp> OnCallRsp {
            get;
            set;
        }
        /// <summary>
        /// In DateTime ticks; HttpWrapper compares it with DateTime.Now.Ticks to decide whether the
        /// request has expired.
        /// </summary>
        public long lReqTime {
            get;
            set;
        }
        public int lTimeoutTime {
            get;
            set;
        } = 4000;   //请求默认超时4000毫秒
        /// <summary>
        /// Starts at 0. HttpWrapper sets it to 2 when its HTTP attempt fails or the request expires
        /// while the entry stays pending.
        /// </summary>
        public int iHandled {
            get;
            set;
        }
        public System.Threading.AutoResetEvent hWaitEvent {
            get;
            set;
        }
    }
    public class TafRsp {
        public ReqMode eReqMode {
            get;
            set;
        } = ReqMode.Default;
        public object reqContext {
            get;
            set;
        }
        public UniPacket retPack {
            get;
            set;
        }
        public int retCode {
            get;
            set;
        }
        /// <summary>
        /// As set by HttpWrapper: 0 when a reply came, -1 when the request expired before sending,
        /// and -2 when the HTTP call failed.
        /// </summary>
        public int iSuccess {
            get;
            set;
        }
    }
    // 推送消息到Websocket
    public class WSPushItem {
        public long iUri {
            get;
            set;
        }
        public List<byte> vData {
            get;
            set;
        }
    }
    public class JceReq {
        public ReqMode eReqMode {
            get;
            set;
        } = ReqMode.WS;
        public JceStruct reqStruct {
            get;
            set;
        }
        public int iReqStructId {
            get;
            set;
        }
        public object reqContext {
            get;
            set;
        }
        public Action<JceRsp> OnCallRsp {
            get;
            set;
        }
        public long lReqTime {
            get;
            set;
        }
        public int lTimeoutTime {
            get;
            set;
        } = 4000;   //请求默认超时4000毫秒
        public int iHandled {
            get;
            set;
        }
    }
    public class JceRsp {
        public ReqMode eReqMode {
            get;
            set;
        } = ReqMode.Default;
        public object reqContext {
            get;
            set;
        }
        public ZENTERIX.WebSocketCommand retCmd {
            get;
            set;
        }
        public int retCode {
            get;
            set;
        }
        public int iSuccess {
            get;
            set;
        }
    }
}
