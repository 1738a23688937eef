/*
 * Multi-value converter that decides whether a short-password warning shows, with values[0] an
 * email and values[1] a password. The warning stays Hidden until the email passes the same parse,
 * dot and trailing-dot checks as EmailConvertor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Net.Mail;

using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Convertors
{
    public class LoginPassWordConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string email = values[0].ToString();
                if (string.IsNullOrEmpty(email)) return Visibility.Hidden;
                MailAddress address = new MailAddress(email);
                string[] t = email.Split('@');
                if (!t[1].Contains(".")) return Visibility.Hidden;
                if (t[1].EndsWith(".")) return Visibility.Hidden;
                // This point is reached only with an acceptable email; a password shorter than six
                // characters, such as "abc12", makes the warning Visible.
                string passWord = values[1].ToString();
                if (string.IsNullOrEmpty(passWord) || passWord.Length < 6)
                    return Visibility.Visible;
            }
            catch { }
            // Unlike EmailConvertor, an exception from a malformed email or a missing value falls
            // through to Hidden here.
            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
