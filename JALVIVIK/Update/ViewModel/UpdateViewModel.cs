/*
 * Holds the data the update dialog shows: the running version, the offered version, the release
 * notes and which step is shown. ShowUpdateWindow fills these on the UI dispatcher and then opens
 * the dialog modally, owned by the main window. One shared instance is used, so the dialog always
 * reflects the latest call.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;
using System;
using System.Windows;

namespace JALVIVIK.Update.ViewModel
{
    public class UpdateViewModel : ViewModelBase
    {

        /// <summary>
        /// The numeric values matter because UpdateEnumToVisibility compares curStep as an integer
        /// with converter parameters such as "0" and "1".
        /// </summary>
        public enum UpdateStep
        {
            UPDATE_STEP_INIT = 0,
            UPDATE_STEP_NOUPDATE = 1
        };

        private string _currentVersion = "1.0.0.0";
        /// <summary>
        /// The property name is passed to Set as a string, so renaming a property means changing
        /// this string too.
        /// </summary>
        public string CurrentVersion { get => _currentVersion; set {
                base.Set("CurrentVersion",ref _currentVersion, value);
            } }

        /// <summary>
        /// This placeholder is always overwritten by ShowUpdateWindow before the dialog opens.
        /// </summary>
        private string _updateVersion = "5.0.0.0";
        public string UpdateVersion { get => _updateVersion; set {
                base.Set("UpdateVersion", ref _updateVersion, value);
            } }

        private string _sVersionInfo = "";
        public string sVersionInfo { get => _sVersionInfo; set {
                base.Set("sVersionInfo", ref _sVersionInfo, value);
            } }
        
        private UpdateStep _curStep = UpdateStep.UPDATE_STEP_INIT;
        public UpdateStep curStep
        {
            set
            {
                base.Set("curStep", ref _curStep, value);
            }
            get { return _curStep; }
        }

        private static Lazy<UpdateViewModel> _lazy = new Lazy<UpdateViewModel>(() => new UpdateViewModel());
        public static UpdateViewModel Instance => _lazy.Value;
        public UpdateViewModel()
        {
            CurrentVersion = JALVIVIK.MsgMgr.CenterInfo.Instance.sAppVersion;
        }

        public void ShowUpdateWindow(UpdateStep step, string sVersion,string sInfo)
        {
            try
            {
                DispatcherHelper.InvokeOnUI(() => {
                    try
                    {
                        // These fields are filled before the window is created, so its first
                        // bindings already show the new step and version.
                        UpdateVersion = sVersion;
                        sVersionInfo = sInfo;
                        curStep = step;
                        var window = new JALVIVIK.Update.UpdateWindow() { Owner = Application.Current.MainWindow };
                        // ShowDialog blocks inside the dispatched delegate until the user closes
                        // the dialog.
                        window.ShowDialog();
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {

            }
        }
    }
}
