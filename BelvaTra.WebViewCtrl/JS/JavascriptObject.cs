/*
 * Forwards script calls to the IJavascriptObjectHost most recently given to SetScriptHost; until
 * one is set, both calls return null instead of failing.
 */
using BelvaTra.WebViewCtrl.JS;
using Zenterix.IPC.WebView.Js;

namespace BelvaTra.WebViewCtrl.JS
{
    public class JavascriptObject
    {

        /// <summary>
        /// 这个函数只是一个壳子...
        /// </summary>
        public object InvokeScript(string functionName, object[] parameters)
        {
            return _javascriptObjectHost?.InvokeScript(functionName, parameters);
        }

        public object CallFunction(JsFunction jsFunction, object[] parameters)
        {
            return _javascriptObjectHost?.CallFunction(jsFunction, parameters);
        }

        /// <summary>
        /// Replaces any earlier host; passing null turns later calls back into null-returning
        /// no-ops.
        /// </summary>
        public void SetScriptHost(IJavascriptObjectHost javascriptObjectHost)
        {
            _javascriptObjectHost = javascriptObjectHost;
        }

        private IJavascriptObjectHost _javascriptObjectHost;
    }
}
