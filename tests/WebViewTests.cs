/*
 * Tests the WebView bridge in two parts: calling members of a C# object registered for scripts,
 * and messaging with a separate browser process over a named pipe. ScriptingObjectInvoker resolves
 * calls and property lookups by object name and member name. The messenger test registers its
 * handlers before opening the server pipe, then starts BelvaTra.WebView.dll with serialized launch
 * arguments. It then reads the handlers' events from a blocking queue in the order the browser
 * sends them.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using BelvaTra.WebViewCtrl;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Pipe;

namespace Security.Tests
{
    public class WebViewTests
    {
        /// <summary>
        /// Has a property, a field and a method, so property lookup can return each kind.
        /// </summary>
        public class Target
        {
            public string Name { get; set; } = "target";
            public int Counter = 3;

            /// <summary>
            /// For 2, "hi" and {"x": 7} it returns "hix2@7"; a null word interpolates as empty,
            /// giving "x2@7".
            /// </summary>
            public string Describe(int times, string word, JObject point) => $"{word}x{times}@{point["x"]}";
        }

        private static ScriptingObjectInvoker Invoker()
        {
            var invoker = new ScriptingObjectInvoker();
            invoker.CreateScriptObject("external", new Target());
            return invoker;
        }

        [Fact]
        public void RpcCallInvokesRegisteredMethodWithJsonConvertedArguments()
        {
            // Arguments as they arrive from the pipe: JSON numbers are longs, objects are JObjects.
            var call = new RpcCall { Caller = "external", Name = "Describe", Args = new object[] { 2L, "hi", JObject.Parse("{\"x\": 7}") } };
            Invoker().Invoke(call);
            Assert.Equal("hix2@7", call.RetValue);
            Assert.Null(call.Exception);

            // A script null converts to null like any other argument.
            call = new RpcCall { Caller = "external", Name = "Describe", Args = new object[] { 2L, null, JObject.Parse("{\"x\": 7}") } };
            Invoker().Invoke(call);
            Assert.Null(call.Exception);
            Assert.Equal("x2@7", call.RetValue);
        }

        [Fact]
        public void RpcCallWithWrongArgumentCountRecordsTheException()
        {
            // One argument for a three-parameter method leaves RetValue null and records the error
            // text in Exception.
            var call = new RpcCall { Caller = "external", Name = "Describe", Args = new object[] { 2L } };
            Invoker().Invoke(call);
            Assert.Null(call.RetValue);
            Assert.Contains("Parameter Count Invalid", call.Exception);
        }

        [Fact]
        public void PropertyInfoTellsPropertyMethodFieldAndUnknown()
        {
            var invoker = Invoker();
            var property = invoker.GetPropertyInfo("external", "Name");
            Assert.Equal(JsObjectPropertyInfo.PropertyType.PROPERTY, property.Type);
            Assert.Equal("target", property.Value);
            Assert.Equal(JsObjectPropertyInfo.PropertyType.FUNCTION, invoker.GetPropertyInfo("external", "Describe").Type);
            var field = invoker.GetPropertyInfo("external", "Counter");
            Assert.Equal(JsObjectPropertyInfo.PropertyType.FIELD, field.Type);
            Assert.Equal(3, field.Value);
            Assert.Equal(JsObjectPropertyInfo.PropertyType.UNDEFINED, invoker.GetPropertyInfo("external", "Missing").Type);
            // An unknown member and an unregistered object both report UNDEFINED instead of
            // throwing.
            Assert.Equal(JsObjectPropertyInfo.PropertyType.UNDEFINED, invoker.GetPropertyInfo("nobody", "Name").Type);
        }

        [Fact]
        public void MessengerTalksToTheBrowserStandInOverARealPipe()
        {
            var events = new BlockingCollection<string>();
            var messenger = new Messenger();
            messenger.Handler
                .OnHandleSimple<int>(MessageType.READY, handle => events.Add("READY"))
                .OnHandle<NavigateEventArgs>(MessageType.NAVIGATING, args =>
                {
                    // Cancels any URL containing "blocked"; the blocked navigation then yields no
                    // title or document-ready event, which the ordered checks below rely on.
                    args.CancelNavigate = args.Url.Contains("blocked");
                    events.Add("NAVIGATING " + args.Url);
                })
                .OnHandleSimple<string>(MessageType.DOCUMENTTITLE, title => events.Add("TITLE " + title))
                .OnHandle(MessageType.DOCUMENTREADY, () => events.Add("DOCUMENTREADY"));
            // Tick count makes the pipe name unique to this run.
            string pipeName = "SecurityTest" + DateTime.Now.Ticks;
            messenger.Pipe = new ServerPipe(pipeName, 0);

            var launch = JceSerializer.ToString(new LaunchArgs { PipeName = pipeName, Url = "http://[::1]/home", Width = 800, Height = 600 });
            // Uses the host in DOTNET_HOST_PATH when it is set, otherwise dotnet from PATH; the
            // launch arguments go as a single command-line argument.
            var browser = Process.Start(new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                ArgumentList = { Path.Combine(AppContext.BaseDirectory, "BelvaTra.WebView.dll"), launch },
                RedirectStandardOutput = true,
            });
            try
            {
                // A timeout yields "nothing", so a failed assertion shows that no event arrived.
                string Next() => events.TryTake(out var e, 10000) ? e : "nothing";
                Assert.Equal("READY", Next());
                Assert.True(messenger.IsConnected);

                messenger.PostMessage(EventMessage.OfMessage(MessageType.NAVIGATING, new NavigateToUrlArgs { Url = "http://[::1]/blocked" }));
                Assert.Equal("NAVIGATING http://[::1]/blocked", Next());
                messenger.PostMessage(EventMessage.OfMessage(MessageType.NAVIGATING, new NavigateToUrlArgs { Url = "http://[::1]/page" }));
                Assert.Equal("NAVIGATING http://[::1]/page", Next());
                // Only the allowed page produces a title and a document-ready event.
                Assert.Equal("TITLE http://[::1]/page", Next());
                Assert.Equal("DOCUMENTREADY", Next());

                bool created = false;
                messenger.SendEvent(MessageType.CREATE_SCRIPTING_OBJECT, ScriptObjectOperateArgs.CreateObject("external"), reply => created = reply.OperateSuccess);
                // The assertion right after SendEvent relies on the reply callback having run by
                // the time the call returns.
                Assert.True(created);

                messenger.PostMessage(EventMessage.OfMessage(MessageType.CLOSE, null));
                // CLOSE must make the browser exit within 10 s; otherwise finally kills it.
                Assert.True(browser.WaitForExit(10000));
            }
            finally
            {
                if (!browser.HasExited) browser.Kill();
            }
        }
    }
}
