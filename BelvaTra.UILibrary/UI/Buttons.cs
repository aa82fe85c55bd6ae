using System.Windows.Controls;

namespace BelvaTra.UILibrary.UI
{
    /// <summary>
    /// Title-bar and form buttons; they look and behave as the stock controls they derive from.
    /// </summary>
    public class IconButton : Button
    {
    }

    public class TextButton : Button
    {
    }

    public class CheckButton : CheckBox
    {
    }
}
