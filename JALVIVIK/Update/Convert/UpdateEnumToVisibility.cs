/*
 * Shows an element only when a bound enum or integer equals the number given as the converter
 * parameter; otherwise it collapses the element. One shared instance is exposed through Instance,
 * and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace JALVIVIK.Update.Convert
{
    public class UpdateEnumToVisibility : IValueConverter
    {
        private static readonly Lazy<UpdateEnumToVisibility> lazy = new Lazy<UpdateEnumToVisibility>(() => new UpdateEnumToVisibility());

        public static UpdateEnumToVisibility Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // For example, UPDATE_STEP_NOUPDATE converts to 1, so with parameter "1" the
                // result is Visible. A null parameter or an unparsable one throws and falls
                // through to Collapsed.
                int curEnum = System.Convert.ToInt32(value);
                int ArgValue = System.Int32.Parse(parameter.ToString());
                return curEnum == ArgValue ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception)
            {
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
