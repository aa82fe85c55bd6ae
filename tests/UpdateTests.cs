/*
 * Checks the update client against the shared back-end fixture and the JCE encoding of the
 * arguments handed to the updater. Ask requests update info from the MainUP singleton and spins
 * until its callback delivers the new-version flag and the version. The version test changes the
 * fixture's newest version and restores it in a finally block, so later tests in the "backend"
 * collection see the original.
 */
using System;
using System.Threading;
using JALVIVIK.MsgMgr;
using JALVIVIK.Update;
using Wup.Jce;
using Xunit;
using ZENTERIX;

namespace Security.Tests
{
    [Collection("backend")]
    public class UpdateTests
    {
        private readonly BackEnd _backEnd;

        public UpdateTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        private static (bool, string) Ask()
        {
            (bool, string)? answer = null;
            MainUP.Instance.ReqUpdateInfo((bNew, sVersion) => answer = (bNew, sVersion));
            Assert.True(SpinWait.SpinUntil(() => answer != null, 10000), "no update answer");
            return answer.Value;
        }

        [Fact]
        public void ReqUpdateInfoTellsWhetherTheBackEndHoldsANewerVersion()
        {
            string newest = _backEnd.Server.NewestVersion;
            try
            {
                // With the fixture's default newest version the client reports an update and sets
                // the red-point flag.
                Assert.Equal((true, BackEnd.NewestVersion), Ask());
                Assert.True(MainUP.Instance.bNeedRedPoint);

                // Setting the server's newest version equal to the app's own version must yield no
                // update and clear the red point.
                _backEnd.Server.NewestVersion = CenterInfo.Instance.sAppVersion;
                Assert.Equal((false, CenterInfo.Instance.sAppVersion), Ask());
                Assert.False(MainUP.Instance.bNeedRedPoint);
            }
            finally
            {
                _backEnd.Server.NewestVersion = newest;
            }
        }

        [Fact]
        public void UpdateArgsSurviveTheBase64JceRoundTrip()
        {
            var args = new UpdateArgs
            {
                tId = CenterInfo.Instance.UserId(),
                tUpdateInfoRsp = new GetMobileUpdateInfoRsp { iIsUpdate = 1, sNewVersion = "2.0.0.0", sAppUrl = "http://[::1]/d", iIsUpdateType = 2 },
                iTestMode = 1,
            };
            var os = new JceOutputStream();
            args.WriteTo(os);
            // The bytes go through Base64 and back, so the struct must survive as text as well as
            // binary.
            string base64 = Convert.ToBase64String(os.toByteArray());

            var back = new UpdateArgs();
            back.ReadFrom(new JceInputStream(Convert.FromBase64String(base64)));
            Assert.Equal(args.tId.sZenteRixUA, back.tId.sZenteRixUA);
            Assert.Equal("2.0.0.0", back.tUpdateInfoRsp.sNewVersion);
            // The IPv6-literal URL must come back character for character.
            Assert.Equal("http://[::1]/d", back.tUpdateInfoRsp.sAppUrl);
            Assert.Equal(2, back.tUpdateInfoRsp.iIsUpdateType);
            Assert.Equal(1, back.iTestMode);
        }
    }
}
