namespace BelvaTra.Logging.Upload
{
    /// <summary>
    /// Upload runs as Prepare, then Upload, then Cleanup, and a false result from a step reports
    /// that step's failure.
    /// </summary>
    internal interface ILogUploader
    {
        void SetLogPath(string logPath);
        void SetFeedbackId(string feedbackId);
        /// <summary>
        /// 预处理步骤
        /// </summary>
        /// <returns>成功则返回true,失败则返回false</returns>
        bool Prepare();

        /// <summary>
        /// 上传步骤
        /// </summary>
        /// <returns>成功则返回true,失败则返回false</returns>
        bool Upload();

        /// <summary>
        /// 收尾工作
        /// </summary>
        void Cleanup();
    }
    /// <summary>
    /// This chooses whether the whole log set or only specific files are uploaded.
    /// </summary>
    public enum WorkType
    {
        /// <summary>
        /// 上传所有日志
        /// </summary>
        UploadAll,

        /// <summary>
        /// 上传指定文件的日志
        /// </summary>
        UploadSpecific,
    }
}
