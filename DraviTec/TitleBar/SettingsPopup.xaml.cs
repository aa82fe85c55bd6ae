/*
 * Settings popup menu. When it loads, it starts a background-priority timer whose first tick, two
 * seconds later, stops the timer and asks MainUP once for update information. If the callback
 * reports a red point, the RedPointLayout marker is shown on the UI thread. Clicking update opens
 * the update UI and hides the marker again. Other items post settings or about requests to the UI
 * dispatcher, close the popup, or open the FAQ page.
 */
using CP.MainFrame;
using JALVIVIK.MsgMgr.UIWork;
using JALVIVIK.Update;
using BelvaTra.Dispatcher;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using YOWALauncher;

namespace DraviTec.TitleBar
{
    /// <summary>
    /// SettingsPopup.xaml 的交互逻辑
    /// </summary>
    public partial class SettingsPopup : Popup
    {
        private System.Windows.Threading.DispatcherTimer _checkUpdateTimer;

        public SettingsPopup()
        {
            InitializeComponent();
            Loaded += SettingsPopup_Loaded;

        }

        private void SettingsPopup_Loaded(object sender, RoutedEventArgs e)
        {
            // Background priority means ticks wait until higher-priority UI work such as rendering
            // and input has been processed.
            _checkUpdateTimer = new System.Windows.Threading.DispatcherTimer( System.Windows.Threading.DispatcherPriority.Background);
            _checkUpdateTimer.Interval = TimeSpan.FromSeconds(2);
            _checkUpdateTimer.Tick += _checkUpdateTimer_Tick;
            _checkUpdateTimer.Start();
        }

        private void _checkUpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping the timer first makes the update check one-shot. An exception from
                // _initUpdateStatus is swallowed and the check is not retried.
                if (_checkUpdateTimer.IsEnabled)
                {
                    _checkUpdateTimer.Stop();
                }

                _initUpdateStatus();
            }
            catch (Exception)
            {
                
            }
        }

        private void _initUpdateStatus()
        {
            MainUP.Instance.ReqUpdateInfo((bool bRedPoint, string sVersion) => {
                if(bRedPoint)
                {
                    // The visibility change is marshalled to the UI thread through
                    // DispatcherHelper, so it does not depend on which thread the callback runs
                    // on. A false flag leaves the marker unchanged, and sVersion is not used.
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        RedPointLayout.Visibility = System.Windows.Visibility.Visible;
                    });
                }
            });
        }

        private void OnClickUpdate(object sender, RoutedEventArgs e)
        {
            MainUP.Instance.ShowUpdate();
            RedPointLayout.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void OnClickAbout(object sender, RoutedEventArgs e)
        {
            UIDispatcher.Instance.PostMessage(new SettingsOperationReq { Type = SettingsOperateType.AboutUI });
        }

        private void OnClickPopupMenu(object sender, RoutedEventArgs e)
        {
            this.IsOpen = false;
        }

        private void OnClickSettings(object sender, RoutedEventArgs e)
        {
            //弹出设置窗口
            UIDispatcher.Instance.PostMessage(new SettingsOperationReq { Type = SettingsOperateType.SettingUI });
        }

        private void OnClickFAQ(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            psi.FileName = "https://cloudplay.example/faq.html";
            // UseShellExecute lets the shell open the address with the default browser. On .NET
            // Core and later its default is false, and Process.Start would try to run the address
            // as an executable.
            psi.UseShellExecute = true;
            System.Diagnostics.Process.Start(psi);
        }
    }
}
