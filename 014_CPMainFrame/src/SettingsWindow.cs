using System.Windows;
using System.Windows.Controls;

namespace CP.MainFrame
{
    /// <summary>
    /// The smallest settings window.
    /// </summary>
    public class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            Title = "设置";
            Width = 320;
            Height = 180;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = new StackPanel { Margin = new Thickness(16) };
        }
    }
}
