using BelvaTra.Log;
using BelvaTra.Logging.Utils;
using System.IO;
using System.Threading.Tasks;

namespace BelvaTra.Logging.Upload
{
    /// <summary>
    /// Uploads the log folder, or one part of it, in the background: Prepare, then Upload, then
    /// Cleanup.
    /// </summary>
    public class LogUploadManager : ILogUpload
    {
        /// <summary>
        /// Where the archive is posted; the start sets it from the app's settings.
        /// </summary>
        public static string UploadUrl { get; set; } = "";

        public string LogDir { get; private set; }

        public void Initialize(string repositoryName)
        {
            LogDir = LogFilePathHelper.DefaultLogDir(repositoryName);
        }

        public void UploadAllLog(string feedbackId)
        {
            Run(WorkType.UploadAll, feedbackId);
        }

        /// <summary>
        /// message names a file or folder under the log folder.
        /// </summary>
        public void UploadSpecificLog(string message)
        {
            Run(WorkType.UploadSpecific, message);
        }

        private void Run(WorkType workType, string value)
        {
            var uploader = new HttpLogUploader(UploadUrl);
            uploader.SetLogPath(workType == WorkType.UploadAll ? LogDir : Path.Combine(LogDir, value));
            uploader.SetFeedbackId(workType == WorkType.UploadAll ? value : "");
            Task.Run(() =>
            {
                try
                {
                    if (uploader.Prepare())
                    {
                        uploader.Upload();
                    }
                }
                finally
                {
                    uploader.Cleanup();
                }
            });
        }
    }
}
