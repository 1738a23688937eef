/*
 * WPF multi-value converter that turns the first bound value, an email text, into the visibility
 * of an error marker. The marker is Hidden when the text is empty or plausible, and Visible when
 * the text is malformed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Net.Mail;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Convertors
{
    public class EmailConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string email = values[0].ToString();
                if (string.IsNullOrEmpty(email)) return Visibility.Hidden;
                MailAddress address = new MailAddress(email);
                string[] t = email.Split('@');
                if (!t[1].Contains(".")) return Visibility.Visible;
                if (t[1].EndsWith(".")) return Visibility.Visible;
                return Visibility.Hidden;
            }
            catch { }
            // Any exception ends up here and shows the marker, for example when MailAddress
            // rejects the text or the first value is null.
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
