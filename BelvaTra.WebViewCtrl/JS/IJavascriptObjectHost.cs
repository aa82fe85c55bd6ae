using Zenterix.IPC.WebView.Js;

namespace BelvaTra.WebViewCtrl.JS
{
    /// <summary>
    /// JavascriptObject的InvokeScript由此接口实现
    /// </summary>
    public interface IJavascriptObjectHost
    {
        /// <summary>
        /// called JavascriptObject function of renderer process
        /// JavascriptObject = scripting object of browser kernel
        /// </summary>
        object InvokeScript(string functionName, object[] parameters);

        /// <summary>
        /// Calls a script function passed back from the page.
        /// </summary>
        object CallFunction(JsFunction jsFunction, object[] parameters);
    }
}
