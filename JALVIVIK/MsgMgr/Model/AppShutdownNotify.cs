namespace JALVIVIK.MsgMgr.Model
{
    public enum AppShutdownReason
    {
        Reason_Normal_Exit,
    }

    /// <summary>
    /// Posted to ThDispatcher before the client shuts down.
    /// </summary>
    public class AppShutdownNotify
    {
        public AppShutdownReason Reason { get; set; }
    }
}
