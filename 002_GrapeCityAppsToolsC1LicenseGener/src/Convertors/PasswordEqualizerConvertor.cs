/*
 * Compares a password with its confirmation, values[0] and values[1], and shows a mismatch marker
 * only when both are non-empty and differ.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Convertors
{
    public class PasswordEqualizerConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string p1 = values[0]?.ToString();
            string p2 = values[1]?.ToString();

            // Null bindings and empty text keep the marker hidden, so nothing shows while either
            // box is still blank.
            if (p1 == null || p2 == null) return Visibility.Hidden;

            if (string.IsNullOrEmpty(p1) || string.IsNullOrEmpty(p2)) return Visibility.Hidden;
            if (p1 == p2) return Visibility.Hidden;
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
