// Stand-in for the client's back end, which can't be had here: a small local server on [::1]
// speaking the client's own framing (WebSocketCommand around UniPacket, and UniPacket over HTTP
// POST). It answers the connect-time launch/queryHttpDns with the register reply, wup requests by
// function name, group register/unregister, pushes to connected clients on command and stores
// uploaded logs.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.NetService.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Wup;
using Wup.Jce;
using ZENTERIX;

namespace ServiceStandIn
{
    public class StandInServer
    {
        private readonly ConcurrentDictionary<Client, byte> _clients = new ConcurrentDictionary<Client, byte>();
        private WebApplication _app;

        public int Port { get; }
        public string NewestVersion { get; set; }
        public int TipType { get; set; }
        public int UpdateType { get; set; }
        public string UploadDir { get; }

        public string WsUri => $"[::1]:{Port}";
        public string HttpUri => $"http://[::1]:{Port}/";
        public string UploadUri => HttpUri + "log/upload";
        public int ClientCount => _clients.Count;

        public StandInServer(int port, string newestVersion, int tipType, int updateType, string uploadDir)
        {
            Port = port;
            NewestVersion = newestVersion;
            TipType = tipType;
            UpdateType = updateType;
            UploadDir = uploadDir;
        }

        public async Task StartAsync()
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseKestrel(o => o.Listen(IPAddress.IPv6Loopback, Port));
            _app = builder.Build();
            _app.UseWebSockets();
            _app.Run(HandleAsync);
            await _app.StartAsync();
        }

        public Task WaitForShutdownAsync() => _app.WaitForShutdownAsync();

        public async Task StopAsync()
        {
            // Connected clients keep their sockets open; they are cut after a second.
            await _app.StopAsync(new CancellationTokenSource(1000).Token);
            await _app.DisposeAsync();
        }

        /// <summary>
        /// Sends a push to every connected client, or to those registered to the group when one is
        /// named; returns how many it reached.
        /// </summary>
        public int Push(long iUri, byte[] msg, string group = null)
        {
            var push = new WSPushMessage { iUri = iUri, sMsg = new List<byte>(msg) };
            var data = Command(EWebSocketCommandType.EWSCmdS2C_MsgPushReq, 0, push);
            int sent = 0;
            foreach (var client in _clients.Keys)
            {
                if (group == null || client.Groups.ContainsKey(group))
                {
                    _ = client.SendAsync(data);
                    sent++;
                }
            }
            return sent;
        }

        private async Task HandleAsync(HttpContext ctx)
        {
            if (ctx.WebSockets.IsWebSocketRequest)
            {
                await ServeSocketAsync(await ctx.WebSockets.AcceptWebSocketAsync());
                return;
            }
            if (!HttpMethods.IsPost(ctx.Request.Method))
            {
                ctx.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            var body = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(body);
            if (ctx.Request.Path == "/log/upload")
            {
                Directory.CreateDirectory(UploadDir);
                string feedbackId = ctx.Request.Query["feedbackId"].ToString();
                string name = $"{(feedbackId.Length > 0 ? feedbackId : "log")}_{DateTime.Now:yyyyMMddHHmmssfff}.zip";
                string path = Path.Combine(UploadDir, Path.GetFileName(name));
                // Written aside first, so the archive appears under its name only when complete.
                await File.WriteAllBytesAsync(path + ".part", body.ToArray());
                File.Move(path + ".part", path);
                Console.WriteLine($"stored log upload {name} ({body.Length} bytes)");
                return;
            }
            var req = new UniPacket();
            req.Decode(body.ToArray());
            var rsp = Answer(req).Encode();
            ctx.Response.ContentLength = rsp.Length;
            await ctx.Response.Body.WriteAsync(rsp);
        }

        private async Task ServeSocketAsync(WebSocket socket)
        {
            var client = new Client(socket);
            _clients[client] = 0;
            try
            {
                var buffer = new byte[64 * 1024];
                while (socket.State == WebSocketState.Open)
                {
                    var message = new MemoryStream();
                    WebSocketReceiveResult result;
                    do
                    {
                        result = await socket.ReceiveAsync(buffer, CancellationToken.None);
                        message.Write(buffer, 0, result.Count);
                    } while (!result.EndOfMessage && result.MessageType != WebSocketMessageType.Close);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                        break;
                    }
                    var reply = OnCommand(client, message.ToArray());
                    if (reply != null)
                    {
                        await client.SendAsync(reply);
                    }
                }
            }
            catch (WebSocketException)
            {
            }
            finally
            {
                _clients.TryRemove(client, out _);
            }
        }

        private byte[] OnCommand(Client client, byte[] data)
        {
            var cmd = new WebSocketCommand();
            cmd.ReadFrom(new JceInputStream(data));
            var payload = new JceInputStream(cmd.vData?.ToArray());
            switch ((EWebSocketCommandType)cmd.iCmdType)
            {
                case EWebSocketCommandType.EWSCmd_WupReq:
                    var pack = new UniPacket();
                    pack.Decode(cmd.vData.ToArray());
                    if (pack.FuncName == "queryHttpDns")
                    {
                        return Command(EWebSocketCommandType.EWSCmd_RegisterRsp, cmd.lRequestId, null, Answer(pack));
                    }
                    return Command(EWebSocketCommandType.EWSCmd_WupRsp, cmd.lRequestId, null, Answer(pack));
                case EWebSocketCommandType.EWSCmdC2S_RegisterGroupReq:
                    var reg = new WSRegisterGroupReq();
                    reg.ReadFrom(payload);
                    reg.vGroupId?.ForEach(g => client.Groups[g] = 0);
                    return Command(EWebSocketCommandType.EWSCmdS2C_RegisterGroupRsp, cmd.lRequestId, new WSRegisterGroupRsp());
                case EWebSocketCommandType.EWSCmdC2S_UnRegisterGroupReq:
                    var unreg = new WSUnRegisterGroupReq();
                    unreg.ReadFrom(payload);
                    unreg.vGroupId?.ForEach(g => client.Groups.TryRemove(g, out _));
                    return Command(EWebSocketCommandType.EWSCmdS2C_UnRegisterGroupRsp, cmd.lRequestId, new WSUnRegisterGroupRsp());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Answers a wup request by its function name; an unknown function gets return code -1.
        /// </summary>
        private UniPacket Answer(UniPacket req)
        {
            var rsp = new UniPacket { RequestId = req.RequestId, ServantName = req.ServantName, FuncName = req.FuncName };
            switch (req.FuncName)
            {
                case "queryHttpDns":
                    var dns = req.Get<QueryHttpDnsReq>(WupHelper.ReqName, null);
                    var map = new Dictionary<string, HttpDnsItem>();
                    foreach (var domain in dns?.vDomain ?? new List<string>())
                    {
                        map[domain] = new HttpDnsItem { vIp = new List<string> { WsUri } };
                    }
                    rsp.Put(WupHelper.RspName, new QueryHttpDnsRsp { mDomain2Ip = map });
                    rsp.Put("", 0);
                    break;
                case "getMobileUpdateInfo":
                    var update = req.Get<GetMobileUpdateInfoReq>(WupHelper.ReqName, null);
                    // The user-agent reads product&version&channel.
                    var ua = (update?.tId?.sZenteRixUA ?? "").Split('&');
                    bool newer = ua.Length > 1 && Version.TryParse(ua[1], out var current)
                        && Version.TryParse(NewestVersion, out var newest) && newest > current;
                    rsp.Put(WupHelper.RspName, new GetMobileUpdateInfoRsp
                    {
                        iIsUpdate = newer ? 1 : 0,
                        sNewVersion = NewestVersion,
                        sAppUrl = HttpUri + "download/" + NewestVersion,
                        sInfo = newer ? $"Version {NewestVersion} is available." : "",
                        iTipType = TipType,
                        iIsUpdateType = UpdateType,
                    });
                    rsp.Put("", 0);
                    break;
                default:
                    rsp.Put("", -1);
                    break;
            }
            return rsp;
        }

        private static byte[] Command(EWebSocketCommandType type, long requestId, JceStruct body, UniPacket pack = null)
        {
            var cmd = new WebSocketCommand { iCmdType = (int)type, lRequestId = requestId };
            if (pack != null)
            {
                cmd.vData = new List<byte>(pack.Encode());
            }
            else
            {
                var os = new JceOutputStream();
                body.WriteTo(os);
                cmd.vData = new List<byte>(os.toByteArray());
            }
            var jos = new JceOutputStream();
            cmd.WriteTo(jos);
            return jos.toByteArray();
        }

        private class Client
        {
            private readonly WebSocket _socket;
            private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
            public ConcurrentDictionary<string, byte> Groups { get; } = new ConcurrentDictionary<string, byte>();

            public Client(WebSocket socket)
            {
                _socket = socket;
            }

            public async Task SendAsync(byte[] data)
            {
                await _sendLock.WaitAsync();
                try
                {
                    await _socket.SendAsync(data, WebSocketMessageType.Binary, true, CancellationToken.None);
                }
                finally
                {
                    _sendLock.Release();
                }
            }
        }
    }
}
