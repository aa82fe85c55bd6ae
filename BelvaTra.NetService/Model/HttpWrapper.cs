/*
 * Sends encoded UniPacket requests by HTTP POST and returns the decoded replies through the
 * pending-request map kept by NetService. HttpPackSend queues work on a three-thread scheduler.
 * Each work item first checks whether the request has already expired, then calls the
 * proxy-choosing Request, which builds the URI and calls the low-level Request that does the POST
 * and decoding. Under NetService.mapLock the result is reconciled with the request's mode, so a
 * failed HTTP attempt on a request also sent over WebSocket is marked and left in the map instead
 * of being answered. InitProxy fills the proxy list, and failing entries are removed from it.
 */
using BelvaTra.NetService.Net;
using BelvaTra.NetService.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WebSocket4Net;
using Wup;
using Wup.Jce;

namespace BelvaTra.NetService.Model
{
    internal class HttpWrapper
    {
        /// <summary>
        /// Static and so shared by every HttpWrapper. When true, IP or empty proxy entries fall
        /// back to g_sDevHttpUri, and failing entries are kept in the list.
        /// </summary>
        public static bool g_bDevEnv { get; set; } = false;
        /// <summary>
        /// Used only when g_bDevEnv is true, and taken as a full URI including its scheme.
        /// </summary>
        public static string g_sDevHttpUri { get; set; } = "https://wup.stream.example";
        internal HttpWrapper(NetService netService)
        {
            m_netService = netService;
        }
        /// <summary>
        /// Appends entries in order without taking the vProxys lock and without removing
        /// duplicates. A null list throws inside the try and is ignored. Request always uses the
        /// first entry, so the order given here is the order in which proxies are tried.
        /// </summary>
        internal void InitProxy(List<string> vList)
        {
            try
            {
                foreach (var proxy in vList)
                {
                    vProxys.Add(proxy);
                }
            }
            catch
            {

            }
        }
        private NetService m_netService;
        /// <summary>
        /// Three background threads, so at most three HTTP requests run at once; further sends wait
        /// in its queue.
        /// </summary>
        internal SchedulerBase HttpTaskScheduler = new SchedulerBase(3, ThreadPriority.Normal);
        /// <summary>
        /// Guarded by locking the list itself in Request. Entries may be host names, host:port,
        /// full URIs or IP addresses.
        /// </summary>
        private List<string> vProxys = new List<string>();
        /// <summary>
        /// Returns the decoded reply. Returns null when the request cannot be built, when the
        /// response has no positive Content-Length, or when any step throws, which includes an HTTP
        /// error status and a timeout raised by GetResponse.
        /// </summary>
        private UniPacket Request(int lTimeout, ref string sUri, ref UniPacket pack)
        {
            UniPacket retPack = null;
            try
            {
                var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(sUri);
                if (request == null)
                {
                    return retPack;
                }
                // HttpWebRequest.Timeout is in milliseconds, the same unit as TafReq.lTimeoutTime,
                // and it applies to getting the request stream and to getting the response.
                request.Timeout = lTimeout;
                request.Method = "POST";
                var array = pack.Encode();
                using var requestStream = request.GetRequestStream();
                if (requestStream == null)
                {
                    return retPack;
                }
                requestStream.Write(array, 0, array.Length);
                // Closing finishes the body before GetResponse waits for the reply.
                requestStream.Close();
                using var response = (System.Net.HttpWebResponse)request.GetResponse();
                if (response == null)
                {
                    return null;
                }

                using var responseStream = response.GetResponseStream();
                if (responseStream == null)
                {
                    return null;
                }
                var contentLength = response.ContentLength;
                // A reply of unknown length reports -1 and is treated as no reply, as is an empty
                // one.
                if (contentLength <= 0)
                {
                    return null;
                }
                var ret = new byte[contentLength];
                var size = 0;
                var totalReadSize = 0;
                // Read may return fewer bytes than asked, so the loop keeps filling from the
                // current offset. For example, with 1000 bytes arriving as 600 then 400, the
                // second call reads 400 bytes into offset 600. The loop also stops if Read returns
                // 0 before the length is reached.
                do
                {
                    size = responseStream.Read(ret, totalReadSize, (int)contentLength - totalReadSize);
                    totalReadSize += size;
                } while (totalReadSize != contentLength && size != 0);
                retPack = new UniPacket();
                retPack.Decode(ret, 0);
            }
            catch
            {

            }
            return retPack;
        }
        /// <summary>
        /// Chooses the target from the head of the proxy list and drops that entry when the call
        /// fails, so the next call tries the following entry.
        /// </summary>
        private UniPacket Request(int lTimeout, ref UniPacket pack)
        {
            UniPacket retPack = null;
            try
            {
                string uri;
                lock (vProxys)
                {
                    if (vProxys.Count > 0)
                    {
                        uri = vProxys.ElementAt(0);
                    }
                    else
                    {
                        uri = "";
                    }
                }
                var proxy = uri;
                var isIp = false;
                // A bare IP entry is never used as the target. Like an empty list, it switches the
                // target to the fixed host.
                if (System.Net.IPAddress.TryParse(uri, out var address))
                {
                    isIp = true;
                }
                if (isIp || uri.Length == 0)
                {
                    if (g_bDevEnv)
                    {
                        uri = g_sDevHttpUri;
                    }
                    else
                    {
                        uri = "wup.stream.example";
                    }
                }

                if (uri.Contains("http") == false)
                {
                    uri = "https://" + uri;
                }
                retPack = Request(lTimeout, ref uri, ref pack);
                if (retPack == null)
                {
                    //单个代理请求失败,从列表里丢弃掉
                    try
                    {
                        // In the dev environment failing proxies stay listed. Removal matches the
                        // entry as listed, before the fallback host or https:// prefix.
                        if (!HttpWrapper.g_bDevEnv)
                        {
                            lock (vProxys)
                            {
                                vProxys.Remove(proxy);
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {

            }
            return retPack;
        }
        /// <summary>
        /// Returns at once while the work runs on HttpTaskScheduler. A callback is made only if req
        /// is still in NetService.m_mapReq under its RequestId when the call ends.
        /// </summary>
        internal void HttpPackSend(TafReq req)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var dtNow = System.DateTime.Now;
                        // Ticks are 100 ns each, so milliseconds times 10000 gives ticks. With the
                        // default 4000 ms, the request is still sent if fewer than 40,000,000
                        // ticks (4 s) have passed since lReqTime. The HTTP call then gets the full
                        // lTimeoutTime, not the time that remains.
                        if ((dtNow.Ticks - req.lReqTime) < (req.lTimeoutTime * 10000))
                        {
                            var retPack = Request(req.lTimeoutTime, ref req.reqPack);
                            TafReq tafReq = null;
                            // The lookup and any change to the map happen under mapLock; the
                            // callback runs after the lock is released.
                            lock (m_netService.mapLock)
                            {
                                // A missing entry means the request was already removed, so
                                // nothing is delivered.
                                if (m_netService.m_mapReq.ContainsKey(req.reqPack.RequestId))
                                {
                                    tafReq = m_netService.m_mapReq[req.reqPack.RequestId];
                                    if (tafReq.eReqMode == ReqMode.WSAndHttp)
                                    {
                                        // While iHandled is still 0, a failed call only marks the
                                        // entry with 2 and leaves it in the map undelivered, and a
                                        // success removes it and delivers. Once iHandled is
                                        // nonzero, the entry is removed and the result is
                                        // delivered whether or not the call succeeded.
                                        if (tafReq.iHandled == 0)
                                        {
                                            if (retPack == null)
                                            {
                                                tafReq.iHandled = 2;//标记请求超时
                                                tafReq = null;
                                            }
                                            else
                                            {
                                                m_netService.m_mapReq.Remove(req.reqPack.RequestId);
                                            }
                                        }
                                        else
                                        {
                                            m_netService.m_mapReq.Remove(req.reqPack.RequestId);
                                        }
                                    }
                                    else if (tafReq.eReqMode == ReqMode.Http)
                                    {
                                        m_netService.m_mapReq.Remove(req.reqPack.RequestId);
                                    }
                                }
                            }
                            // Modes other than Http and WSAndHttp reach here with tafReq set, so
                            // the HTTP result is delivered while their entry stays in the map.
                            if (tafReq != null)
                            {
                                var tafRsp = new TafRsp();
                                tafRsp.reqContext = tafReq.reqContext;
                                tafRsp.eReqMode = ReqMode.Http;
                                tafRsp.retPack = retPack;
                                if (retPack != null)
                                {
                                    // retCode is read from the reply packet with -1 as the
                                    // default, and iSuccess keeps its default of 0.
                                    tafRsp.retCode = retPack.Get<int>("", -1);
                                }
                                else
                                {
                                    tafRsp.iSuccess = -2;//超时
                                }
                                // An exception thrown by the callback is caught by the outer
                                // handler, so the log line below is skipped.
                                if (tafReq.OnCallRsp != null)
                                {
                                    tafReq.OnCallRsp(tafRsp);
                                }
                                try
                                {
                                    FileLogFunc.Log(string.Format("reqid={0} eReqMode={1} iSuccess={2} func={3}", tafReq.reqPack.RequestId, ReqMode.Http, (retPack != null ? 0 : -2), tafReq.reqPack.FuncName));
                                }
                                catch
                                {

                                }
                            }
                        }
                        else
                        {
                            // The request expired before sending, so no HTTP call is made. The map
                            // is reconciled the same way as after a failed call, and a delivered
                            // response carries iSuccess -1 and no packet.
                            TafReq tafReq = null;
                            lock (m_netService.mapLock)
                            {
                                if (m_netService.m_mapReq.ContainsKey(req.reqPack.RequestId))
                                {
                                    tafReq = m_netService.m_mapReq[req.reqPack.RequestId];
                                    if (tafReq.eReqMode == ReqMode.WSAndHttp)
                                    {
                                        if (tafReq.iHandled == 0)
                                        {
                                            tafReq.iHandled = 2;
                                            tafReq = null;
                                        }
                                        else
                                        {
                                            m_netService.m_mapReq.Remove(req.reqPack.RequestId);
                                        }
                                    }
                                    else if (tafReq.eReqMode == ReqMode.Http)
                                    {
                                        m_netService.m_mapReq.Remove(req.reqPack.RequestId);
                                    }
                                }
                            }
                            if (tafReq != null)
                            {
                                var tafRsp = new TafRsp();
                                tafRsp.reqContext = tafReq.reqContext;
                                tafRsp.eReqMode = ReqMode.Http;
                                tafRsp.iSuccess = -1;
                                if (tafReq.OnCallRsp != null)
                                {
                                    tafReq.OnCallRsp(tafRsp);
                                }
                                try
                                {
                                    FileLogFunc.Log(string.Format("reqid={0} eReqMode={1} func={2} timeout ", tafReq.reqPack.RequestId, ReqMode.Http, tafReq.reqPack.FuncName));
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }, CancellationToken.None, TaskCreationOptions.None, HttpTaskScheduler);
            }
            catch
            {

            }
        }
    }
}
