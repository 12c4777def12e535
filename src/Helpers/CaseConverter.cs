/*
 * WPF value converter that upper-cases string values with the binding's culture and passes any
 * other value, including null, through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WDTeenyInstaller.Helpers
{
    public class CaseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Culture-aware casing can differ by language, so the binding's culture is used rather
            // than a fixed one.
            return value is string text ? text.ToUpper(culture) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
