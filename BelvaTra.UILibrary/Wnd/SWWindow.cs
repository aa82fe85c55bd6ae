using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace BelvaTra.UILibrary.Wnd
{
    /// <summary>
    /// Borderless window whose template (Themes/Generic.xaml) puts a title bar above the content:
    /// a panel for the caller's own header items, then minimize and close buttons. Dragging the
    /// title bar moves the window.
    /// </summary>
    public class SWWindow : Window
    {
        static SWWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SWWindow), new FrameworkPropertyMetadata(typeof(SWWindow)));
        }

        public Panel HeaderTitleBar { get; private set; }
        public Button CloseButton { get; private set; }
        public Button MinimizeButton { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            HeaderTitleBar = GetTemplateChild("PART_HeaderTitleBar") as Panel;
            CloseButton = GetTemplateChild("PART_CloseButton") as Button;
            MinimizeButton = GetTemplateChild("PART_MinimizeButton") as Button;
            if (GetTemplateChild("PART_TitleBar") is FrameworkElement titleBar)
            {
                titleBar.MouseLeftButtonDown += (s, e) =>
                {
                    if (e.ButtonState == MouseButtonState.Pressed)
                    {
                        DragMove();
                    }
                };
            }
        }
    }
}
