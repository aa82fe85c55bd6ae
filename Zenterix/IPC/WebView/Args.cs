using Zenterix.IPC.WebView.Js;

namespace Zenterix.IPC.WebView.Args
{
    /// <summary>
    /// Creates or deletes a scripting object in the page; the browser answers with OperateSuccess.
    /// </summary>
    public class ScriptObjectOperateArgs
    {
        public string ObjectName { get; set; }
        public bool IsDelete { get; set; }
        public bool OperateSuccess { get; set; }

        public static ScriptObjectOperateArgs CreateObject(string objectName) => new ScriptObjectOperateArgs { ObjectName = objectName };
        public static ScriptObjectOperateArgs DeleteObject(string objectName) => new ScriptObjectOperateArgs { ObjectName = objectName, IsDelete = true };
    }

    /// <summary>
    /// The browser is about to navigate; the host may cancel.
    /// </summary>
    public class NavigateEventArgs
    {
        public string Url { get; set; }
        public bool CancelNavigate { get; set; }
    }

    /// <summary>
    /// The host asks the browser to navigate.
    /// </summary>
    public class NavigateToUrlArgs
    {
        public string Url { get; set; }
        public bool IsForceLoad { get; set; }
    }

    /// <summary>
    /// The page asks what a member of a scripting object is; the host fills PropertyInfo.
    /// </summary>
    public class GetJsObjectPropertyArgs
    {
        public string ObjectName { get; set; }
        public string PropertyName { get; set; }
        public JsObjectPropertyInfo PropertyInfo { get; set; }
    }
}
