/*
 * Shows an invalid-URL marker for the first bound value. Empty text hides it, and any text that is
 * not a well-formed absolute URI shows it.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Convertors
{
    public class UrlConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string url = values[0].ToString();
            if (string.IsNullOrEmpty(url)) return Visibility.Hidden;
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                return Visibility.Visible;
            else return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
