/*
 * View model for the mobile login panel. It holds the warning text, the verification-code
 * countdown and the list of country codes, each raising change notification through
 * ViewModelBase.Set so that bindings refresh. StartGetCodeCountDown sets the count to 60 and runs
 * a one-second timer that counts down to zero and then stops. The CountDown converters turn that
 * count into the get-code button's brush and caption.
 */
using BelvaTra.LoginProxy;
using BelvaTra.UILibrary.Helper;
using System;
using System.Windows;
using static BelvaTra.LoginProxy.LoginProxyService;
using System.Timers;
using System.Collections.ObjectModel;
using JALVIVIK.MsgMgr.Login.Model;

namespace JALVIVIK.MsgMgr.Login.Mobile
{
    public class MobileVM : ViewModelBase
    {
        private string _sWarningDesc = "";
        public string sWarningDesc
        {
            get { return _sWarningDesc; }
            set { this.Set(nameof(sWarningDesc), ref _sWarningDesc, value); }
        }

        /// <summary>
        /// Seconds left before another code may be asked for. A value of 0 means the button is
        /// idle.
        /// </summary>
        private int _getCodeCountDown;
        public int GetCodeCountDown
        {
            get { return _getCodeCountDown; }
            set { this.Set(nameof(GetCodeCountDown), ref _getCodeCountDown, value); }
        }
        /// <summary>
        /// Created on the first call to StartGetCodeCountDown, then reused for every later
        /// countdown.
        /// </summary>
        private Timer? _getCodeCountDownTimer;

        private ObservableCollection<string> _vCountryCodeItems;
        public ObservableCollection<string> vCountryCodeItems
        {
            get { return _vCountryCodeItems; }
            set { this.Set(nameof(vCountryCodeItems), ref _vCountryCodeItems, value); }
        }

        public MobileVM()
        {
            // Copies CountryCodeList.Data into a new collection that this view model owns.
            this.vCountryCodeItems = new ObservableCollection<string>(Model.CountryCodeList.Data);
        }

        public void StartGetCodeCountDown()
        {
            try
            {
                // The Elapsed handler is attached only when the timer is created. Reusing the
                // timer keeps a second call from adding another handler and counting down twice
                // per second.
                if (null == _getCodeCountDownTimer)
                {
                    _getCodeCountDownTimer = new Timer() { Interval = 1000 };
                    _getCodeCountDownTimer.Elapsed += new ElapsedEventHandler((Object source, ElapsedEventArgs args) =>
                    {
                        try
                        {
                            // Decrements through the property so that change notification fires.
                            // System.Timers.Timer raises Elapsed on a thread-pool thread, not on
                            // the UI thread.
                            var val = --GetCodeCountDown;
                            if (val == 0)
                            {
                                _getCodeCountDownTimer.Stop();
                            }
                        }
                        catch (Exception) { }
                    }
                    );
                }
                else if (_getCodeCountDownTimer.Enabled)
                {
                    // Stopping before the Start below restarts the one-second interval, so the
                    // reset count of 60 gets a full second before the next tick.
                    _getCodeCountDownTimer.Stop();
                }
                GetCodeCountDown = 60;
                _getCodeCountDownTimer.Start();
            }
            catch (Exception) { }
        }
    }
}
