namespace CP.MainFrame.Module.Public.Model
{
    /// <summary>
    /// UIDispatcher message of the title bar's "return home" button.
    /// </summary>
    public class ShowGameDetail
    {
    }
}
