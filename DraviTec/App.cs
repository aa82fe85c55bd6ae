/*
 * Sets up and tears down the WPF application process. At startup it initializes the dump client,
 * puts the application folder and its inputsdk subfolder ahead of the existing PATH, hooks both
 * unhandled-exception events, starts the message server in the background, initializes the
 * embedded web view manager and registers the code-page encodings. The two exception handlers only
 * log. The dispatcher handler also marks the exception handled so the UI keeps running. On exit
 * the dump client is released, a shutdown notice is posted, the message server is ended and the
 * process is forced to terminate.
 */
using CP.MainFrame;
using CP.MainFrame.Module.Public.Model;
using JALVIVIK.MsgMgr;
using JALVIVIK.MsgMgr.Model;
using JALVIVIK.Update;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using YOWALauncher;

namespace DraviTec
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private void EnableEncoding()
        {
            // This makes legacy non-Unicode code pages available to Encoding.GetEncoding on .NET
            // Core and later; without it those lookups throw.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        private void OnStartup(object sender, StartupEventArgs e)
        {
            DumpClient.Init();
            // Any exception here is logged, and the steps after the failing one are skipped. The
            // message server starts in the background and logs its own failure.
            try
            {
                // The new PATH is "base;base\inputsdk;old PATH", so the native loader searches
                // these folders first. The change affects only this process and any child
                // processes it starts.
                Environment.SetEnvironmentVariable("PATH", string.Format("{0};{1};{2}",
                    AppDomain.CurrentDomain.BaseDirectory,
                    AppDomain.CurrentDomain.BaseDirectory + @"\inputsdk",
                    Environment.GetEnvironmentVariable("PATH")));

                // This handler sees crashes on any thread but cannot keep the process alive. The
                // dispatcher hook below covers UI-thread exceptions, and those can be marked
                // handled.
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
                Current.DispatcherUnhandledException += OnHandleDispatcherUnhandledException;

                MsgServer.Instance.BeginAsync()
                    .ContinueWith(t => Logging.Impl.Exception(t.Exception.ToString()), TaskContinuationOptions.OnlyOnFaulted);
                CefWebViewManager.Instance.Initialize();//内嵌一个web浏览器

                EnableEncoding();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.ToString());
            }
        }

        private void OnHandleDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                // The inner exception is logged where there is one, else the exception itself.
                if (e.Exception != null)
                {
                    Logging.Impl.Exception((e.Exception.InnerException ?? e.Exception).ToString());
                }
            }
            catch
            {

            }
            // This is set even if logging threw, so WPF never shuts the application down for an
            // exception on the UI thread.
            e.Handled = true;
        }

        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = "";
                try
                {
                    // ExceptionObject is typed as object and need not be an Exception, so
                    // StackTrace is read by reflection instead of by a cast.
                    if (e.ExceptionObject != null && e.ExceptionObject.GetType().GetProperty("StackTrace") != null)
                    {
                        var obj = e.ExceptionObject.GetType().GetProperty("StackTrace").GetValue(e.ExceptionObject);
                        errorMsg += obj != null ? obj.ToString() : "";
                    }
                }
                catch
                {
                }

                // When no stack trace text is found, nothing is logged at all.
                if (string.IsNullOrEmpty(errorMsg))
                {
                    return;
                }
                // The logged text is this prefix followed directly by the stack trace, with no
                // separator.
                string strOut = " UnhandledExceptionEventArgs";
                strOut += errorMsg;
                Logging.Impl.Error(strOut);
            }
            catch
            {
            }
        }

        private void OnExit(object sender, ExitEventArgs e)
        {
            // ShutdownApp ends the process, so the dump client is released before it.
            DumpClient.UnInit();

            //强制退出应用
            ShutdownApp(AppShutdownReason.Reason_Normal_Exit);
        }


        /// <summary>
        /// The finally block makes Environment.Exit(0) run even if posting or ending the server
        /// throws. The exit code is 0 whatever the reason.
        /// </summary>
        private void ShutdownApp(AppShutdownReason reason)
        {
            try
            {
                JALVIVIK.MsgMgr.Model.AppShutdownNotify appShutdown = new JALVIVIK.MsgMgr.Model.AppShutdownNotify()
                {
                    Reason = reason
                };


                // The notice is posted before the message server is stopped.
                ThDispatcher.Current.PostMessage(appShutdown);

                // 停止消息服务, 后台监听的一些服务, 导致ui端一直不退出
                MsgServer.Instance.End();
            }
            finally
            {
                Logging.Impl.Info(string.Format("App Shutdown by Reason => {0}", reason));

                Environment.Exit(0);
            }
        }
    }
}
