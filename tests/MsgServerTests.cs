using System.IO;
using BelvaTra.NetService;
using JALVIVIK.MsgMgr;
using Xunit;

namespace Security.Tests
{
    [Collection("backend")]
    public class MsgServerTests
    {
        private readonly BackEnd _backEnd;

        public MsgServerTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        [Fact]
        public void BeginAsyncInTestEnvReachesTheStandInAndEndReturns()
        {
            Assert.True(_backEnd.Connected);
            Assert.Equal(_backEnd.Server.WsUri, NetService.Instance.curWS.m_sUri);
            Assert.NotNull(MsgServer.Instance.LogUpload);
            MsgServer.Instance.End();
        }

        [Fact]
        public void AppConfigIsReadFromItsFileAndDefaultsWhenMissing()
        {
            Assert.True(MsgServer.AppConfig.test_env);
            Assert.Equal(_backEnd.Server.HttpUri, MsgServer.AppConfig.http_uri);
            Assert.Equal(_backEnd.Server.UploadUri, MsgServer.AppConfig.log_upload_uri);
            var missing = AppConfig.Load(Path.Combine(Path.GetTempPath(), "no-such-appconfig.json"));
            Assert.False(missing.test_env);
        }

        [Fact]
        public void UserIdCarriesTheVersion()
        {
            var user = CenterInfo.Instance.UserId();
            // The version is the second &-separated part of sZenteRixUA; for example, a&1.2&b
            // gives 1.2.
            Assert.Equal(CenterInfo.Instance.sAppVersion, user.sZenteRixUA.Split('&')[1]);
            Assert.Equal(CenterInfo.Instance.sGuid, user.sGuid);
        }
    }
}
