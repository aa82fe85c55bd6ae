namespace BelvaTra.WebViewCtrl.Enum
{
    /// <summary>
    /// 错误类型
    /// </summary>
    public enum WebViewErrorType
    {
        /// <summary>
        /// Used when the failure does not match any other type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 启动进程错误
        /// </summary>
        LaunchProcessFailure,

        /// <summary>
        /// 创建窗口错误
        /// </summary>
        CreateWindowFailure,

        /// <summary>
        /// 内核进程崩溃
        /// </summary>
        ProcessCrashed,

        /// <summary>
        /// Failure in the user interface layer.
        /// </summary>
        GuiFailure
    }
}
