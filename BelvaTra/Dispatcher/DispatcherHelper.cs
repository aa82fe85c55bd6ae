using System;
using System.Windows;

namespace BelvaTra.Dispatcher
{
    /// <summary>
    /// One handler registered under a key: the callback and the gate that lets it run.
    /// </summary>
    public class DispatcherParam
    {
        public Action<object> OnCall { get; set; }
        public Func<bool> OnIsOK { get; set; }
    }

    /// <summary>
    /// Runs work on the application's UI thread.
    /// </summary>
    public static class DispatcherHelper
    {
        public static void InvokeOnUI(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }

        public static void InvokeOnUIAsync(Action action)
        {
            Application.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
