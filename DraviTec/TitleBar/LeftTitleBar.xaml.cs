/*
 * Title-bar control that sits in the main window's header. Once loaded, it finds its host
 * MainWindow and subscribes to that window's close and minimize buttons. The other handlers toggle
 * the menu popup or post request messages (feedback, game detail) to the UI dispatcher.
 */
using CP.MainFrame;
using CP.MainFrame.Module.Public.Model;
using JALVIVIK.MsgMgr;
using JALVIVIK.MsgMgr.UIWork;
using BelvaTra.Dispatcher;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using YOWALauncher;

namespace DraviTec.TitleBar
{
    /// <summary>
    /// LeftTitleBar.xaml 的交互逻辑
    /// </summary>
    public partial class LeftTitleBar : UserControl
    {
        private MainWindow mainWnd;

        public LeftTitleBar()
        {
            InitializeComponent();
           

            Loaded += LeftTitleBar_Loaded;

        }

        private void LeftTitleBar_Loaded(object sender, RoutedEventArgs e)
        {
           
            try
            {
                // GetWindow returns null if the control is not yet in a window. The as-cast also
                // yields null for any window that is not a MainWindow. In both cases no buttons
                // are wired.
                mainWnd = System.Windows.Window.GetWindow(this) as MainWindow;
                if (mainWnd != null)
                {
                    this.mainWnd.CloseButton.Click += OnClickWndClose;
                    this.mainWnd.MinimizeButton.Click += OnClickWndMini;
               
                }
            }
            catch
            {

            }
            
        }

        private void OnClickFeedback(object sender, RoutedEventArgs e)
        {			
			UIDispatcher.Instance.PostMessage(new ShowFeedbackReq());
		}

        private void OnClickMenu(object sender, RoutedEventArgs e)
        {
            // The menu popup is toggled, so a second click closes it.
            MenuPopup.IsOpen = !MenuPopup.IsOpen;
        }

        private void OnClickWndMini(object sender, RoutedEventArgs e)
        {
            try
            {
                // mainWnd stays null if Loaded found no MainWindow. The resulting exception is
                // swallowed, so the click then does nothing.
                mainWnd.WindowState = WindowState.Minimized;
            }
            catch
            {

            }
        }

        private void OnClickWndClose(object sender, RoutedEventArgs e)
        {
            try
            {

                mainWnd?.Close();
            }
            catch
            {

            }
        }

        private void OnClickRetMain(object sender, RoutedEventArgs e)
        {
            UIDispatcher.Instance.PostMessage(new ShowGameDetail());
        }
    }
}
