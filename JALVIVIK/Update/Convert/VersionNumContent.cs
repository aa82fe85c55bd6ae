using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace JALVIVIK.Update.Convert
{
    public class VersionNumContent : IValueConverter
    {
        private static readonly Lazy<VersionNumContent> lazy = new Lazy<VersionNumContent>(() => new VersionNumContent());

        public static VersionNumContent Instance { get { return lazy.Value; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string version = value.ToString();
                string content = parameter.ToString();
                // The separator is a full-width colon, and "v" is added before the version. A null
                // value or a null parameter throws here, so an empty string is returned.
                return string.Format("{0}：v{1}", content, version);
            }
            catch (Exception)
            {
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
