namespace Zenterix.IPC.WebView.Enums
{
    /// <summary>
    /// What a message between the host and the browser process is about.
    /// </summary>
    public enum MessageType
    {
        READY,
        NEW_INSTANCE,
        RPC,
        NAVIGATING,
        DOCUMENTREADY,
        DOCUMENTTITLE,
        GET_SCRIPTING_OBJECT_PROPERTY,
        CREATE_SCRIPTING_OBJECT,
        ACTIVATE,
        CLOSE,
    }
}
