namespace JALVIVIK.MsgMgr.UIWork
{
    /// <summary>
    /// UIDispatcher messages; handlers are registered under the type's full name, which is what
    /// ToString() gives.
    /// </summary>
    public class ShowFeedbackReq
    {
    }

    public enum SettingsOperateType
    {
        AboutUI,
        SettingUI,
    }

    public class SettingsOperationReq
    {
        public SettingsOperateType Type { get; set; }
    }
}
