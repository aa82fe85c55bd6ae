// Stand-in for the browser process BelvaTra.WebView.exe (a renderer, which can't be had here): it
// connects to the pipe named in its launch arguments (Base64 Jce LaunchArgs), reports READY,
// asks the host before each navigation (NAVIGATING) and, when allowed, answers with the page's
// title (its address) and DOCUMENTREADY. It creates the scripting objects it is asked for, answers
// script calls with an error (it runs no script) and exits on CLOSE or when the pipe closes. On
// Windows it shows a plain blank child window of the launch arguments' parent window, at the
// launch size, runs that window's message loop on its own thread until then and reports its handle
// in READY; elsewhere it shows no window and READY reports 0.
using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Pipe;

namespace BelvaTra.WebView
{
    internal class ClientPipe : PipeBase
    {
        public ClientPipe(string pipeName)
        {
            var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            client.Connect(10000);
            OnConnected(client);
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            var launch = JceSerializer.ToLaunchArgs(args[0]);
            var done = new ManualResetEventSlim();
            var messenger = new Messenger();
            messenger.Handler
                .OnHandle<NavigateToUrlArgs>(MessageType.NAVIGATING, navigate => ThreadPool.QueueUserWorkItem(_ => Navigate(messenger, navigate.Url)))
                .OnHandle<ScriptObjectOperateArgs>(MessageType.CREATE_SCRIPTING_OBJECT, operate => operate.OperateSuccess = !string.IsNullOrEmpty(operate.ObjectName))
                .OnHandle<RpcCall>(MessageType.RPC, call => call.Exception = "the browser stand-in runs no script")
                .OnHandle(MessageType.CLOSE, done.Set);
            var pipe = new ClientPipe(launch.PipeName);
            pipe.EventPipeClosed += (s, e) => done.Set();
            messenger.Pipe = pipe;
            Console.WriteLine($"browser stand-in on pipe {launch.PipeName}, first page {launch.Url}");
            IntPtr window = OperatingSystem.IsWindows() ? ShowBlankWindow(launch) : IntPtr.Zero;
            messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.READY, (int)window.ToInt64()));
            done.Wait();
            return 0;
        }

        private static void Navigate(Messenger messenger, string url)
        {
            bool cancel = true;
            messenger.SendEvent(MessageType.NAVIGATING, new NavigateEventArgs { Url = url }, answer => cancel = answer == null || answer.CancelNavigate);
            if (cancel)
            {
                return;
            }
            messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.DOCUMENTTITLE, url));
            messenger.PostMessage(EventMessage.OfMessage(MessageType.DOCUMENTREADY, null));
        }

        /// <summary>
        /// Creates the blank child window on a thread of its own, which pumps its messages until
        /// the process ends (on CLOSE or when the pipe closes), taking the window with it.
        /// </summary>
        private static IntPtr ShowBlankWindow(LaunchArgs launch)
        {
            IntPtr window = IntPtr.Zero;
            var created = new ManualResetEventSlim();
            new Thread(() =>
            {
                window = CreateWindowEx(0, "STATIC", "", WS_CHILD | WS_VISIBLE, 0, 0, launch.Width, launch.Height, launch.ParentWindow, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                created.Set();
                while (GetMessage(out MSG msg, IntPtr.Zero, 0, 0) > 0)
                {
                    TranslateMessage(ref msg);
                    DispatchMessage(ref msg);
                }
            }) { IsBackground = true }.Start();
            created.Wait();
            return window;
        }

        private const uint WS_CHILD = 0x40000000;
        private const uint WS_VISIBLE = 0x10000000;

        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int ptX;
            public int ptY;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetMessage(out MSG lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax);

        [DllImport("user32.dll")]
        private static extern bool TranslateMessage(ref MSG lpMsg);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DispatchMessage(ref MSG lpMsg);
    }
}
