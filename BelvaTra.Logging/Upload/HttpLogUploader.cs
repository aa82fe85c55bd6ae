/*
 * Sends a copy of a log file or log folder as one zip in an HTTP POST. Callers run Prepare, then
 * Upload only if Prepare returned true, then Cleanup. Prepare fills a temp folder and writes a zip
 * beside it, and Upload and Cleanup find both by the same _workDir. Each method catches its own
 * exceptions, reporting failure as false or not at all.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;

namespace BelvaTra.Logging.Upload
{
    /// <summary>
    /// Copies the logs aside (the live files stay writable), zips the copy and posts the archive
    /// with the feedback id.
    /// </summary>
    internal class HttpLogUploader : ILogUploader
    {
        private readonly string _uploadUrl;
        /// <summary>
        /// Random per instance, so concurrent uploads never share a folder or zip. ZipPath appends
        /// ".zip" to this folder path, which keeps the archive outside the folder being zipped.
        /// </summary>
        private readonly string _workDir = Path.Combine(Path.GetTempPath(), "LogUpload_" + Guid.NewGuid().ToString("N"));
        private string _logPath;
        private string _feedbackId = "";

        public HttpLogUploader(string uploadUrl)
        {
            _uploadUrl = uploadUrl;
        }

        private string ZipPath => _workDir + ".zip";

        public void SetLogPath(string logPath)
        {
            _logPath = logPath;
        }

        public void SetFeedbackId(string feedbackId)
        {
            _feedbackId = feedbackId ?? "";
        }

        public bool Prepare()
        {
            try
            {
                if (File.Exists(_logPath))
                {
                    Directory.CreateDirectory(_workDir);
                    File.Copy(_logPath, Path.Combine(_workDir, Path.GetFileName(_logPath)));
                }
                else if (Directory.Exists(_logPath))
                {
                    // Relative paths keep the folder layout inside the archive. An empty folder
                    // copies nothing, so _workDir is never created, CreateFromDirectory throws,
                    // and Prepare returns false.
                    foreach (var file in Directory.GetFiles(_logPath, "*", SearchOption.AllDirectories))
                    {
                        var target = Path.Combine(_workDir, Path.GetRelativePath(_logPath, file));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(file, target);
                    }
                }
                else
                {
                    return false;
                }
                ZipFile.CreateFromDirectory(_workDir, ZipPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Upload()
        {
            try
            {
                using (var client = new HttpClient())
                using (var content = new ByteArrayContent(File.ReadAllBytes(ZipPath)))
                {
                    // The feedback id is escaped as a query value and the zip bytes are the raw
                    // request body. Only a success status returns true.
                    var url = _uploadUrl + "?feedbackId=" + Uri.EscapeDataString(_feedbackId);
                    return client.PostAsync(url, content).Result.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Cleanup()
        {
            try
            {
                if (Directory.Exists(_workDir))
                {
                    Directory.Delete(_workDir, true);
                }
                File.Delete(ZipPath);
            }
            catch (Exception)
            {
            }
        }
    }
}
