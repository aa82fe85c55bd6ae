/*
 * Hosts a browser that runs in a separate BelvaTra.WebView.exe process inside a WPF element, and
 * talks to it over a named pipe through a Messenger. On Loaded the control starts that process
 * with serialized launch arguments (pipe name, parent window handle, size, start Url, inspector
 * path), then opens a server pipe under the same name. When the child sends READY with its window
 * handle, the control wraps that handle as its Child, activates it, re-sends script objects that
 * are not yet connected and navigates to the current Url. Messages from the child (navigation,
 * document ready, title, RPC calls into .NET objects, property lookups, pipe loss) become bubbling
 * routed events or invoker calls, and script calls from .NET go back as RPC messages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.Pipe;
using BelvaTra.WebViewCtrl.Args;
using BelvaTra.WebViewCtrl.Enum;
using BelvaTra.WebViewCtrl.JS;
using Process = System.Diagnostics.Process;

namespace BelvaTra.WebViewCtrl
{
    public class WebViewWindow : Decorator, IJavascriptObjectHost
    {
        public static readonly DependencyProperty UrlProperty = DependencyProperty.Register("Url", typeof(string), typeof(WebViewWindow));
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(WebViewWindow));
        public static readonly DependencyProperty InspectorPathProperty = DependencyProperty.Register("InspectorPath", typeof(string), typeof(WebViewWindow));

        /// <summary>
        /// Bubbles to ancestors. A handler may set CancelNavigate, and OnHandleNavigateToUrl copies
        /// that value back to the child.
        /// </summary>
        public static RoutedEvent NavigateToUrlEvent = EventManager.RegisterRoutedEvent("NavigateToUrl", RoutingStrategy.Bubble,
            typeof(EventHandler<NavigateToUrlEventArgs>), typeof(WebViewWindow));

        public event RoutedEventHandler NavigateToUrl
        {
            add => AddHandler(NavigateToUrlEvent, value);
            remove => RemoveHandler(NavigateToUrlEvent, value);
        }

        /// <summary>
        /// Raised on the UI thread for launch, connection, window-creation and pipe-closed
        /// failures; see OnHandleError.
        /// </summary>
        public static RoutedEvent WebViewErrorEvent = EventManager.RegisterRoutedEvent("WebViewError", RoutingStrategy.Bubble,
            typeof(EventHandler<WebViewErrorEventArgs>), typeof(WebViewWindow));

        public event RoutedEventHandler WebViewError
        {
            add => AddHandler(WebViewErrorEvent, value);
            remove => RemoveHandler(WebViewErrorEvent, value);
        }

        public static RoutedEvent DocumentReadyEvent = EventManager.RegisterRoutedEvent("DocumentReady", RoutingStrategy.Bubble,
            typeof(EventHandler<DocumentReadyEventArgs>), typeof(WebViewWindow));

        public event RoutedEventHandler DocumentReady
        {
            add => AddHandler(DocumentReadyEvent, value);
            remove => RemoveHandler(DocumentReadyEvent, value);
        }

        /// <summary>
        /// Raised once the child's window has been wrapped as Child; the args carry that native
        /// window handle.
        /// </summary>
        public static RoutedEvent WindowCreateEvent = EventManager.RegisterRoutedEvent("WindowCreate", RoutingStrategy.Bubble,
            typeof(EventHandler<WindowCreateEventArgs>), typeof(WebViewWindow));

        public event RoutedEventHandler WindowCreate
        {
            add => AddHandler(WindowCreateEvent, value);
            remove => RemoveHandler(WindowCreateEvent, value);
        }

        private const string APP_NAME = "BelvaTra.WebView.exe";
        private const string DEFAULT_SCRIPTING_OBJECT_NAME = "external";
        
        /// <summary>
        /// Made once per instance and used both in the launch arguments and for the ServerPipe, so
        /// the child process and this control find the same pipe.
        /// </summary>
        private readonly string _pipeName = GeneratePipeName();
        /// <summary>
        /// Handlers are registered in the constructor, but the pipe is only attached in
        /// CreateServerPipe after the process starts.
        /// </summary>
        private readonly Messenger _mMessenger = new Messenger();
        private readonly ScriptingObjectInvoker _scriptingObjectInvoker = new ScriptingObjectInvoker();

        public WebViewWindow()
        {
            // Set before anything else so the invoker can call back into this control, for example
            // through CallFunction.
            _scriptingObjectInvoker.JavascriptObjectHost = this;

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            // Handlers are set up before Loaded so that no message can arrive once the pipe exists
            // without a handler for it.
            InitMessenger();
        }

        /// <summary>
        /// The default object that page script reaches under the name "external". Setting it
        /// registers the value and tells the child at once if a connection exists.
        /// </summary>
        public object ObjectForScripting
        {
            get
            {
                return _scriptingObjectInvoker.GetScriptObject(DEFAULT_SCRIPTING_OBJECT_NAME);
            }
            set
            {
                CreateScriptObject(DEFAULT_SCRIPTING_OBJECT_NAME, value);
            }
        }
      
        
        public bool CreateScriptObject(string objectName, object scriptObject)
        {
            // If the invoker returns null, no message is sent and the method returns false.
            var scriptingObject = _scriptingObjectInvoker.CreateScriptObject(objectName, scriptObject);
            return NotifyCreateScriptObject(scriptingObject);
        }

        private bool NotifyCreateScriptObject(ScriptingObjectInvoker.StatedScriptingObject scriptingObject)
        {
            // Stays false unless the reply callback runs before SendEvent returns. Objects that
            // are not yet confirmed are sent again by OnAfterConnected.
            bool createSuccess = false;
            if (scriptingObject != null)
            {
                _mMessenger.SendEvent((MessageType.CREATE_SCRIPTING_OBJECT), ScriptObjectOperateArgs.CreateObject(scriptingObject.Name), (ScriptObjectOperateArgs args)=>
                {
                    if (args == null)
                    {
                        return;
                    }
                    // Records the child's answer on the object, which decides whether
                    // GetUnConnectedObjects still lists it.
                    scriptingObject.UpdateState(args.OperateSuccess);
                    createSuccess = args.OperateSuccess;
                });
            }
            return createSuccess;
        }

        public bool DeleteScriptObject(string objectName)
        {
            bool deleteSuccess = false;
            // The local entry is removed first; the child is only told if that removal succeeded.
            if (_scriptingObjectInvoker.DeleteScriptObject(objectName))
            {
                _mMessenger.SendEvent((MessageType.CREATE_SCRIPTING_OBJECT), ScriptObjectOperateArgs.DeleteObject(objectName), (ScriptObjectOperateArgs args) =>
                {
                    if (args == null)
                    {
                        return;
                    }
                    // As with creation, the result is only true if the reply arrives before
                    // SendEvent returns.
                    deleteSuccess = args.OperateSuccess;
                });
            }
            return deleteSuccess;
        }

        /// <summary>
        /// Setting this through code sends a navigation when connected. When not connected the
        /// value is only stored, and it is used at launch and again in OnAfterConnected.
        /// </summary>
        public string Url
        {
            get => (string)this.GetValue(UrlProperty);
            set
            {
                this.SetValue(UrlProperty, value);
                // WPF bindings and styles write the dependency property directly and do not run
                // this setter, so those values are not navigated to right away.
                NavigateTo(value);
            }
        }

        public string Title
        {
            get => (string)this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }

        public string InspectorPath
        {
            get => (string)this.GetValue(InspectorPathProperty);
            set => this.SetValue(InspectorPathProperty, value);
        }

        private static string GeneratePipeName()
        {
            // Gives "{ticks}_{32 hex digits}". The "N" format drops the hyphens, and the tick
            // prefix plus the GUID keep names from clashing between instances.
            return string.Format("{0}_{1}", DateTime.Now.Ticks, Guid.NewGuid().ToString("N"));
        }

        private void InitMessenger()
        {
            // The READY payload is the child's window handle sent as an int. NEW_INSTANCE is
            // treated as a failure to create the window.
            _mMessenger.Handler
               .OnHandleSimple<int>(MessageType.READY,
                   ConnectToWindow)
               .OnHandle(MessageType.NEW_INSTANCE, () =>
               {
                   OnHandleError(WebViewErrorType.CreateWindowFailure);
               })
               .OnHandle<RpcCall>(MessageType.RPC,
                   (jsFunctionObject) =>
                   {
                       // Runs page-to-.NET calls on the messenger's calling thread, not on the UI
                       // dispatcher.
                       _scriptingObjectInvoker.Invoke(jsFunctionObject);
                   })
               .OnHandle<NavigateEventArgs>(MessageType.NAVIGATING, OnHandleNavigateToUrl)
               .OnHandle(MessageType.DOCUMENTREADY, OnHandleDocumentReady)
               .OnHandleSimple<string>(MessageType.DOCUMENTTITLE, (newTitle) =>
               {
                   Dispatcher?.BeginInvoke(new Action(() =>
                   {
                       // A null title becomes an empty string.
                       Title = newTitle ?? "";
                   }));
               })
               .OnHandle<GetJsObjectPropertyArgs>(MessageType.GET_SCRIPTING_OBJECT_PROPERTY, (args) =>
               {
                   // The answer is written into the args object itself, which is the only path by
                   // which the result returns.
                   args.PropertyInfo = _scriptingObjectInvoker.GetPropertyInfo(args.ObjectName, args.PropertyName);
               });
        }

        private void OnHandleDocumentReady()
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                DocumentReadyEventArgs jsEvent = new DocumentReadyEventArgs(DocumentReadyEvent, this)
                {
                    Url = Url,
                };
                RaiseEvent(jsEvent);
            }));
        }

        private void OnHandleNavigateToUrl(NavigateEventArgs args)
        {
            // Invoke rather than BeginInvoke blocks until the handlers have run, so a
            // CancelNavigate set by a handler is copied into args before this method returns.
            Dispatcher?.Invoke(new Action(() => {
                try
                {
                    NavigateToUrlEventArgs jsEvent = new NavigateToUrlEventArgs(NavigateToUrlEvent, this)
                    {
                        Url = args.Url,
                        CancelNavigate = args.CancelNavigate
                    };
                    RaiseEvent(jsEvent);
                    // Exceptions thrown by handlers are swallowed, and args keep their original
                    // CancelNavigate.
                    args.CancelNavigate = jsEvent.CancelNavigate;
                }
                catch
                {
                    // ignored
                }
            }));
        }

  
        private void ConnectToWindow(int windowHandleVal)
        {
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Widens the int handle to IntPtr. The Decorator holds only this one child, so
                    // it replaces any earlier host.
                    IntPtr windowHandle = new IntPtr(windowHandleVal);
                    Child = new WebViewHostWin(windowHandle);
                    // Makes the window visible before script objects are replayed and before the
                    // first navigation.
                    _mMessenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.ACTIVATE, true));
                    OnAfterConnected();

                    WindowCreateEventArgs windowCreateEventArgs = new WindowCreateEventArgs(WindowCreateEvent, this)
                    {
                        WebViewWindowHandle = windowHandle
                    };
                    RaiseEvent(windowCreateEventArgs);
                }
                catch (Exception e)
                {
                    OnHandleError(WebViewErrorType.GuiFailure, "连接窗口失败", e);
                }
            }));
        }

        private void OnAfterConnected()
        {
            // Objects registered before the pipe connected were never confirmed, so they are
            // announced now.
            foreach (var scriptingObject in _scriptingObjectInvoker.GetUnConnectedObjects())
            {
                NotifyCreateScriptObject(scriptingObject);
            }

            if (!string.IsNullOrEmpty(Url))
            {
                // Goes through Navigate, so Url is set to itself and the setter posts the
                // navigation now that the messenger is connected.
                Navigate(Url);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Launch comes first because it fails without a containing Window. Only then is the
            // pipe opened; on failure no pipe is ever created.
            if (LaunchWebViewProcess())
            {
                CreateServerPipe();
                return;
            }
            OnHandleError(WebViewErrorType.LaunchProcessFailure, "创建进程失败！");
        }

        private void CreateServerPipe()
        {
            // The pipe name matches the one passed to the child. Closing the pipe is reported as a
            // crashed process.
            ServerPipe pipe = new ServerPipe(_pipeName, 0);
            pipe.EventPipeClosed += OnHandlePipeClose;
            _mMessenger.Pipe = pipe;
        }

        private void OnHandlePipeClose(object sender, EventArgs args)
        {
            OnHandleError(WebViewErrorType.ProcessCrashed, "管道关闭！");
        }

        private bool LaunchWebViewProcess()
        {
            // The using block only releases the Process object and leaves the started process
            // running.
            using (Process p = new Process())
            {
                var window = Window.GetWindow(this) ;
                if (window == null)
                {
                    return false;
                }

                var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(window);
                LaunchArgs launchArgs = new LaunchArgs()
                {
                    PipeName = _pipeName,
                    Url = Url,
                    ParentWindow = windowInteropHelper.Handle,
                    Width = (int)ActualWidth,
                    Height = (int)ActualHeight,
                    InspectorPath = InspectorPath
                };
                p.StartInfo.UseShellExecute = false;
                // A relative file name with UseShellExecute off, run without a console window.
                p.StartInfo.FileName = APP_NAME;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.Arguments = JceSerializer.ToString(launchArgs);
                return p.Start();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Asks the child to close; no reply is awaited.
            _mMessenger.PostMessage(EventMessage.OfMessage(MessageType.CLOSE, null));
        }

        public void Navigate(string url)
        {
            Url = url;
        }

        public void Refresh()
        {
            // Forces a load of the current Url even if it is unchanged. Like any navigation, it is
            // dropped while not connected.
            NavigateTo(Url, true);
        }

        private void NavigateTo(string url, bool bForceLoad = false)
        {
            if (_mMessenger.IsConnected)
            {
                _mMessenger.PostMessage(EventMessage.OfMessage(MessageType.NAVIGATING, new NavigateToUrlArgs()
                {
                    Url = url,
                    IsForceLoad = bForceLoad,
                }));
            }
        }
        
        public void ShowWindow(bool bWindowVisible)
        {
            // Shows or hides the child window using the same ACTIVATE message used on connect.
            _mMessenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.ACTIVATE, bWindowVisible));
        }

        public object InvokeScript(string functionName, object[] args)
        {
            // Returns null on any exception, when the reply is null, or when the reply has not
            // arrived before SendEvent returns.
            object retVal = null;
            try
            {
                _mMessenger.SendEvent(MessageType.RPC, new RpcCall
                {
                    Name = functionName,
                    Args = args
                }, (RpcCall jsFunctionRet) =>
                {
                    if (jsFunctionRet != null)
                    {
                        retVal = jsFunctionRet.RetValue;
                    }
                });
            }
            catch (Exception)
            {
                retVal = null;
            }
            return retVal;
        }

        public object CallFunction(JsFunction jsFunction, object[] parameters)
        {
            object callFunctionRet = null;
            // Unlike InvokeScript, exceptions here are not caught, and a null jsFunction throws at
            // ToString. The function is identified by its string form.
            _mMessenger.SendEvent(MessageType.RPC, new RpcCall
            {
                Type = RpcCall.CallType.SCRIPT_FUNCTION,
                Name = jsFunction.ToString(),
                Args = parameters
            }, (RpcCall call) =>
            {
                callFunctionRet = call?.RetValue;
            });
            return callFunctionRet;
        }

        private void OnHandleError(WebViewErrorType errorType, string errorMessage = "", Exception exception = null)
        {
            // Reports asynchronously on the UI thread, so it is safe to call from pipe callbacks.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                try
                {
                    WebViewErrorEventArgs ievent = new WebViewErrorEventArgs(WebViewErrorEvent, this)
                    {
                        ErrorType = errorType,
                        ErrorMessage = errorMessage,
                        Exception = exception
                    };
                    RaiseEvent(ievent);
                }
                catch (Exception e)
                {
                    // Errors thrown by WebViewError handlers are logged and not rethrown, so they
                    // cannot escape through the dispatcher.
                    BelvaTra.Log.Logging.Impl.Exception($"Exception in Error Handling! exception=>{e}", null);
                }
            }));
        }
    }
}
