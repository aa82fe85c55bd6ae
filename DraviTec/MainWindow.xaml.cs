/*
 * Main window of the application. After it loads, it creates a LeftTitleBar and adds it to its
 * HeaderTitleBar panel. That control then wires itself to this window's close and minimize
 * buttons.
 */
using CP.MainFrame;
using BelvaTra.UILibrary.Wnd;
using System.Windows;
using System.Windows.Controls;

namespace DraviTec
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : SWWindow
    {
        public MainWindow()
        {
            InitializeComponent();

      
            Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
          
            TitleBar.LeftTitleBar leftBar = new TitleBar.LeftTitleBar();
            this.HeaderTitleBar.Children.Add(leftBar);
        }
    }
}
