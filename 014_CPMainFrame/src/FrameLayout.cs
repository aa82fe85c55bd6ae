using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Dispatcher;
using CP.MainFrame.Module.Public.Model;
using JALVIVIK.MsgMgr;
using JALVIVIK.MsgMgr.UIWork;

namespace CP.MainFrame
{
    /// <summary>
    /// The main window's content: the home page, and the handlers of the title bar's messages
    /// (return home, feedback, about, settings).
    /// </summary>
    public class FrameLayout : UserControl
    {
        private readonly UIElement _home = new Grid();

        public FrameLayout()
        {
            Content = _home;
            UIDispatcher.Instance.Register(typeof(ShowGameDetail).FullName, OnShowGameDetail);
            UIDispatcher.Instance.Register(typeof(ShowFeedbackReq).FullName, OnShowFeedback);
            UIDispatcher.Instance.Register(typeof(SettingsOperationReq).FullName, OnSettingsOperation);
        }

        private void OnShowGameDetail(object obj)
        {
            Content = _home;
        }

        private void OnShowFeedback(object obj)
        {
            string feedbackId = DateTime.Now.ToString("yyyyMMddHHmmss");
            MsgServer.Instance.LogUpload?.UploadAllLog(feedbackId);
            MessageBox.Show(Window.GetWindow(this), $"日志已提交，反馈编号：{feedbackId}", "反馈");
        }

        private void OnSettingsOperation(object obj)
        {
            if (((SettingsOperationReq)obj).Type == SettingsOperateType.AboutUI)
            {
                MessageBox.Show(Window.GetWindow(this), $"版本：v{CenterInfo.Instance.sAppVersion}", "关于");
            }
            else
            {
                new SettingsWindow { Owner = Window.GetWindow(this) }.ShowDialog();
            }
        }
    }
}
