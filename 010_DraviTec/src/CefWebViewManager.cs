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

        public bool IsReady { get; private set; }

        public void Initialize()
        {
            IsReady = File.Exists(Path.Combine(AppContext.BaseDirectory, BrowserProcess));
            Logging.Impl.Info($"browser process {BrowserProcess} ready={IsReady}");
        }
    }
}
