using System;
using System.IO;
using BelvaTra.Log;

namespace YOWALauncher
{
    /// <summary>
    /// Readies the embedded browser, which runs as its own process beside the program.
    /// </summary>
    public class CefWebViewManager
    {
        public const string BrowserProcess = "BelvaTra.WebView.exe";

        public static CefWebViewManager Instance { get; } = new CefWebViewManager();

        /// <summary>
        /// WebViewWindow starts the browser process by name from the program's folder; this checks
        /// that it is there and logs the outcome.
        /// </summary>
        public void Initialize()
        {
            bool ready = File.Exists(Path.Combine(AppContext.BaseDirectory, BrowserProcess));
            Logging.Impl.Info($"browser process {BrowserProcess} ready={ready}");
        }
    }
}
