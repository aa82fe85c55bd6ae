/*
 * View model for the register panel, with the same members and countdown logic as MobileVM. It
 * exposes the warning text, the seconds left before another code may be asked for, and the
 * country-code list, each raising change notification through ViewModelBase.Set.
 * StartGetCodeCountDown sets the count to 60 and runs a one-second timer that stops itself when
 * the count reaches zero.
 */
using BelvaTra.LoginProxy;
using BelvaTra.UILibrary.Helper;
using System;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;

namespace JALVIVIK.MsgMgr.Login.Register
{
    public class RegisterVM : ViewModelBase
    {
        private string _sWarningDesc = "";
        public string sWarningDesc
        {
            get { return _sWarningDesc; }
            set { this.Set(nameof(sWarningDesc), ref _sWarningDesc, value); }
        }

        /// <summary>
        /// The converters treat any positive value as a running countdown and 0 as idle.
        /// </summary>
        private int _getCodeCountDown;
        public int GetCodeCountDown
        {
            get { return _getCodeCountDown; }
            set { this.Set(nameof(GetCodeCountDown), ref _getCodeCountDown, value); }
        }
        /// <summary>
        /// Created on the first call to StartGetCodeCountDown and reused afterwards, so only one
        /// Elapsed handler is ever attached.
        /// </summary>
        private Timer? _getCodeCountDownTimer;

        private ObservableCollection<string> _vCountryCodeItems;
        public ObservableCollection<string> vCountryCodeItems
        {
            get { return _vCountryCodeItems; }
            set { this.Set(nameof(vCountryCodeItems), ref _vCountryCodeItems, value); }
        }

        public RegisterVM()
        {
            // Copies CountryCodeList.Data into a new collection owned by this view model.
            this.vCountryCodeItems = new ObservableCollection<string>(Model.CountryCodeList.Data);
        }

        public void StartGetCodeCountDown()
        {
            try
            {
                if (null == _getCodeCountDownTimer)
                {
                    _getCodeCountDownTimer = new Timer() { Interval = 1000 };
                    _getCodeCountDownTimer.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs args) =>
                    {
                        try
                        {
                            // Decrements through the property so that bindings are notified. The
                            // handler runs on a thread-pool thread, and any exception it throws is
                            // ignored.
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
                    // Calling it again while a countdown runs stops the timer, so the count
                    // restarts from a full 60 with a fresh interval.
                    _getCodeCountDownTimer.Stop();
                }
                GetCodeCountDown = 60;
                _getCodeCountDownTimer.Start();
            }
            catch (Exception) { }
        }
    }
}
