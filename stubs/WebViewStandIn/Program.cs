// Stand-in for the browser process BelvaTra.WebView.exe (a renderer, which can't be had here): it
// connects to the pipe named in its launch arguments (Base64 Jce LaunchArgs), reports READY,
// asks the host before each navigation (NAVIGATING) and, when allowed, answers with the page's
// title (its address) and DOCUMENTREADY. It creates the scripting objects it is asked for, answers
// script calls with an error (it runs no script) and exits on CLOSE or when the pipe closes. It
// shows no window, so READY reports no window handle.
using System;
using System.IO.Pipes;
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
            messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.READY, 0));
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
    }
}
