using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BelvaTra.NetService;
using JALVIVIK.MsgMgr;
using ServiceStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// One back-end stand-in on [::1] for every test that talks to it, and the program's own start
    /// (MsgServer.BeginAsync) pointed at it by the app's settings file, as test_env.
    /// </summary>
    public class BackEnd : IDisposable
    {
        public const string NewestVersion = "99.9.9.9";
        public StandInServer Server { get; }
        public bool Connected { get; private set; }

        public BackEnd()
        {
            var probe = new TcpListener(IPAddress.IPv6Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new StandInServer(port, NewestVersion, 2, 1, Path.Combine(Path.GetTempPath(), "standin-uploads-" + port));
            Server.StartAsync().Wait();

            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, AppConfig.FileName),
                $"{{\"test_env\": true, \"ws_uri\": \"{Server.WsUri}\", \"http_uri\": \"{Server.HttpUri}\", \"log_upload_uri\": \"{Server.UploadUri}\"}}");
            // The |= keeps Connected true after any successful report, so a later false report
            // cannot clear it.
            NetService.Instance.ActWsConnected = ok => Connected |= ok;
            MsgServer.Instance.BeginAsync().Wait();
            Assert.True(WaitFor(() => Connected, 15000), "the net service did not connect to the stand-in");
        }

        public static bool WaitFor(Func<bool> cond, int ms = 10000) => SpinWait.SpinUntil(cond, ms);

        public void Dispose()
        {
            Server.StopAsync().Wait();
        }
    }

    [CollectionDefinition("backend")]
    public class BackEndCollection : ICollectionFixture<BackEnd>
    {
    }
}
