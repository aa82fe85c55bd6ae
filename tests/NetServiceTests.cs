/*
 * Drives the network service singleton against the shared back-end fixture and checks its
 * behaviour end to end. Tests in this class cover the WebSocket connection, TAF requests over both
 * transports, reconnection, server pushes, the local IP cache and JCE encoding. Ask builds one
 * update-info request and blocks until its response callback fires. Several tests swap fields or
 * callbacks on the singleton and restore them in finally blocks, so later tests in the same
 * collection find it unchanged.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using BelvaTra.NetService;
using BelvaTra.NetService.Net;
using Wup.Jce;
using Xunit;
using ZENTERIX;

namespace Security.Tests
{
    /// <summary>
    /// xUnit runs every class in the "backend" collection one after another and hands each the same
    /// BackEnd instance through the constructor, so the tests may change shared singletons without
    /// racing each other.
    /// </summary>
    [Collection("backend")]
    public class NetServiceTests
    {
        private readonly BackEnd _backEnd;

        public NetServiceTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        private static TafRsp Ask(ReqMode mode)
        {
            // Stays null until the service calls OnCallRsp, so the wait below doubles as the check
            // that an answer came at all.
            TafRsp got = null;
            var req = new GetMobileUpdateInfoReq { tId = new UserId { sZenteRixUA = "pc_exe&1.0.0.0&web" } };
            NetService.Instance.Req(new TafReq
            {
                eReqMode = mode,
                reqPack = WupHelper.MakeupPacket(req, "mobileui", "getMobileUpdateInfo"),
                OnCallRsp = rsp => got = rsp,
            });
            // The failure message names the transport, so when the theory runs for both modes the
            // failing one is obvious.
            Assert.True(BackEnd.WaitFor(() => got != null), $"no answer in mode {mode}");
            return got;
        }

        [Fact]
        public void ConnectRaceSettlesOnTheStandIn()
        {
            Assert.True(_backEnd.Connected);
            Assert.NotNull(NetService.Instance.curWS);
            Assert.Equal(_backEnd.Server.WsUri, NetService.Instance.curWS.m_sUri);
        }

        [Theory]
        [InlineData(ReqMode.WS)]
        [InlineData(ReqMode.Http)]
        public void TafRequestComesBackDecoded(ReqMode mode)
        {
            var rsp = Ask(mode);
            // Both transports must decode the same payload: a success flag of 0, a matching mode,
            // a zero return code and the fixture's newest version flagged as an update.
            Assert.Equal(0, rsp.iSuccess);
            Assert.Equal(mode, rsp.eReqMode);
            Assert.Equal(0, rsp.retCode);
            var info = WupHelper.PacketToResp<GetMobileUpdateInfoRsp>(rsp.retPack);
            Assert.Equal(BackEnd.NewestVersion, info.sNewVersion);
            Assert.Equal(1, info.iIsUpdate);
        }

        [Fact]
        public void WsRequestWithoutConnectionAnswersMinusThree()
        {
            var service = NetService.Instance;
            var ws = service.curWS;
            // Taking wsLock before clearing curWS keeps the service from swapping the connection
            // halfway through the change.
            lock (service.wsLock) service.curWS = null;
            try
            {
                Assert.Equal(-3, Ask(ReqMode.WS).iSuccess);
            }
            finally
            {
                // The old connection is put back only when curWS is still null, so a connection
                // the service opened during the test is kept rather than overwritten.
                lock (service.wsLock) service.curWS ??= ws;
            }
        }

        [Fact]
        public void ConnectsAgainAfterTheBackEndRestarts()
        {
            var service = NetService.Instance;
            var fixtureAction = service.ActWsConnected;
            bool? connected = null;
            // The wrapper still calls the fixture's own handler, so the fixture keeps tracking the
            // connection while the test records each reported state.
            service.ActWsConnected = ok => { fixtureAction?.Invoke(ok); connected = ok; };
            bool stopped = false;
            try
            {
                _backEnd.Server.StopAsync().Wait();
                stopped = true;
                // A stopped server must be reported as a drop within 5 s; reconnecting gets 25 s
                // because the retry runs on the service's own schedule.
                Assert.True(BackEnd.WaitFor(() => connected == false, 5000), "the drop was not reported");
                _backEnd.Server.StartAsync().Wait();
                stopped = false;
                Assert.True(BackEnd.WaitFor(() => connected == true, 25000), "the net service did not connect again");
                // A WS request that succeeds after the reconnect shows the new connection is
                // actually used, not just reported.
                Assert.Equal(0, Ask(ReqMode.WS).iSuccess);

                // The heartbeat runs Start again on each retry; that starts no more consumer threads.
                int threads = Process.GetCurrentProcess().Threads.Count;
                for (int i = 0; i < 25; i++) service.Start();
                // Twenty-five Start calls may add at most ten threads; the wide negative bound
                // tolerates threads that exit while the loop runs.
                Assert.InRange(Process.GetCurrentProcess().Threads.Count - threads, -100, 10);
            }
            finally
            {
                // Restarts the server if an assertion failed between stop and start, so later
                // tests in the collection still have a back end.
                if (stopped) _backEnd.Server.StartAsync().Wait();
                service.ActWsConnected = fixtureAction;
            }
        }

        [Fact]
        public void PushFromTheStandInReachesWsPushAction()
        {
            long gotUri = 0;
            string gotText = null;
            // The payload is turned into an array and decoded as UTF-8, so the test can compare
            // both the URI and the text the server sent.
            NetService.Instance.wsPushAction = (uri, data) => { gotUri = uri; gotText = Encoding.UTF8.GetString(data.ToArray()); };
            // A Push result other than 1 fails the test at once instead of waiting for a callback
            // that never comes.
            Assert.Equal(1, _backEnd.Server.Push(4242, Encoding.UTF8.GetBytes("hello")));
            Assert.True(BackEnd.WaitFor(() => gotText != null));
            Assert.Equal(4242, gotUri);
            Assert.Equal("hello", gotText);
        }

        [Fact]
        public void CachedIpsRoundTripThroughTheLocalFile()
        {
            var ws = new List<string> { "198.51.100.1", "198.51.100.2" };
            var master = new List<string> { "198.51.100.3" };
            NetService.SaveLocal(ref ws, ref master);
            var readWs = new List<string>();
            var readMaster = new List<string>();
            // Reads the values back into fresh lists, so equality proves both lists went through
            // the file rather than the objects sent in.
            NetService.LoadLocalConfig(false, ref readWs, ref readMaster);
            Assert.Equal(ws, readWs);
            Assert.Equal(master, readMaster);
        }

        [Fact]
        public void JceRoundTripKeepsNestedStructsMapsAndLists()
        {
            var dns = new QueryHttpDnsRsp
            {
                mDomain2Ip = new Dictionary<string, HttpDnsItem>
                {
                    ["a.example"] = new HttpDnsItem { vIp = new List<string> { "1", "2" }, iExpireTime = 77 },
                },
            };
            var os = new JceOutputStream();
            dns.WriteTo(os);
            var back = new QueryHttpDnsRsp();
            back.ReadFrom(new JceInputStream(os.toByteArray()));
            Assert.Equal(new[] { "1", "2" }, back.mDomain2Ip["a.example"].vIp);
            Assert.Equal(77, back.mDomain2Ip["a.example"].iExpireTime);
            // vIpv6 was never set before writing, and it must still be null after reading, not an
            // empty list.
            Assert.Null(back.mDomain2Ip["a.example"].vIpv6);

            var push = new WSPushMessage_V2 { sGroupId = "g", vMsgItem = new List<WSMsgItem> { new WSMsgItem { iUri = 5, sMsg = new List<byte> { 1, 2 } } } };
            os = new JceOutputStream();
            push.WriteTo(os);
            var pushBack = new WSPushMessage_V2();
            pushBack.ReadFrom(new JceInputStream(os.toByteArray()));
            Assert.Equal("g", pushBack.sGroupId);
            Assert.Equal(5, pushBack.vMsgItem[0].iUri);
            // The List<byte> is compared element by element against the byte array, so the byte
            // payload must survive nested inside a list of structs.
            Assert.Equal(new byte[] { 1, 2 }, pushBack.vMsgItem[0].sMsg);
        }
    }
}
