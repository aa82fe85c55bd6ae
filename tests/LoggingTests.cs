using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using BelvaTra.Log;
using BelvaTra.Logging.Configs;
using BelvaTra.Logging.Utils;
using JALVIVIK.MsgMgr;
using Xunit;

namespace Security.Tests
{
    [Collection("backend")]
    public class LoggingTests
    {
        private readonly BackEnd _backEnd;

        public LoggingTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        /// <summary>
        /// The local date, formatted like the date folders the tests look in.
        /// </summary>
        private static string Today => DateTime.Now.ToString("yyyy_MM_dd");

        [Fact]
        public void RecordLandsFormattedInModuleAndAliasFile()
        {
            // The start (MsgServer.BeginAsync, in the fixture) wired log4net into Logging.Impl.
            string text = "written through Logging.Impl " + Guid.NewGuid();
            Logging.Impl.Warning(text, "wiring");

            var file = Path.Combine(LogFilePathHelper.DefaultLogDir(MsgServer.ProductName), Today, MsgServer.ProductName, "wiring.log");
            Assert.True(BackEnd.WaitFor(() => File.Exists(file) && File.ReadAllText(file).Contains(text)));
            var line = File.ReadAllLines(file).Single(l => l.Contains(text));
            Assert.Contains("[Warning]", line);
            Assert.Contains($"[Id:{Environment.ProcessId}]", line);
            Assert.Contains(nameof(RecordLandsFormattedInModuleAndAliasFile), line);
        }

        [Fact]
        public void CleanupRemovesFolderEightDaysOldAndKeepsToday()
        {
            // A unique repository name keeps this test's folders apart from the product's logs and
            // from other runs.
            string repository = "SecurityTestCleanup" + Guid.NewGuid().ToString("N");
            string logDir = LogFilePathHelper.DefaultLogDir(repository);
            string old = Path.Combine(logDir, DateTime.Now.AddDays(-8).ToString("yyyy_MM_dd"));
            string today = Path.Combine(logDir, Today);
            Directory.CreateDirectory(old);
            Directory.CreateDirectory(today);
            try
            {
                new Log4NetLoggingConfig().Initialize(repository, "TestModule");
                // The test polls because the old folder may be removed after Initialize returns.
                Assert.True(BackEnd.WaitFor(() => !Directory.Exists(old)));
                Assert.True(Directory.Exists(today));
            }
            finally
            {
                // Removes the folder above the repository's log directory, together with
                // everything in it.
                Directory.Delete(Path.GetDirectoryName(logDir), true);
            }
        }

        [Fact]
        public void UploadOfAllLogsReachesTheStandIn()
        {
            var file = Path.Combine(LogFilePathHelper.DefaultLogDir(MsgServer.ProductName), Today, MsgServer.ProductName, "up.log");
            Logging.Impl.Info("to upload", "up");
            // The upload should only start once up.log exists, so the zip has that file to
            // include.
            Assert.True(BackEnd.WaitFor(() => File.Exists(file)));

            string feedbackId = "fb" + Guid.NewGuid().ToString("N");
            MsgServer.Instance.LogUpload.UploadAllLog(feedbackId);

            string dir = _backEnd.Server.UploadDir;
            Assert.True(BackEnd.WaitFor(() => Directory.Exists(dir) && Directory.GetFiles(dir, feedbackId + "_*.zip").Length == 1));
            using var zip = ZipFile.OpenRead(Directory.GetFiles(dir, feedbackId + "_*.zip")[0]);
            Assert.Contains(zip.Entries, e => e.FullName.EndsWith("up.log"));
        }
    }
}
