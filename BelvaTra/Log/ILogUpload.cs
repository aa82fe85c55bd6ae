namespace BelvaTra.Log
{
    /// <summary>
    /// 日志上传
    /// </summary>
    public interface ILogUpload
    {
        /// <summary>
        /// 上传特定模块的日志
        /// </summary>
        /// <param name="message"></param>
        void UploadSpecificLog(string message);
        /// <summary>
        /// 上传所以日志
        /// </summary>
        /// <param name="feedbackId"></param>
        void UploadAllLog(string feedbackId);
    }
}
