/*
 * Holds three WPF multi-value converters that pick the enabled or disabled button style for a
 * login form, a proxy form and a registration form. Each reads the field texts from fixed
 * positions in the binding and takes the element used for the style lookup from the last position.
 * Every rule throws on failure, and the catch returns the disabled style. Both e-mail checks
 * combine the MailAddress parser with a test on the domain part.
 */
using System;
using System.Net.Mail;
using System.Windows;
using System.Windows.Data;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Convertors
{
    /// <summary>
    /// Values are 0 user name (an e-mail address), 1 password and 2 the element for the style
    /// lookup.
    /// </summary>
    public class LoginUserButtonConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            FrameworkElement element = values[2] as FrameworkElement;

            try
            {
                string usernameStr = values[0].ToString();
                if (string.IsNullOrEmpty(usernameStr))
                    throw new Exception();
                // Used only for validation: the constructor throws on a malformed address, and the
                // catch disables the button.
                var username = new MailAddress(usernameStr);

                // The part after the first '@' must contain a dot and must not end with one. For
                // example, "a@b" is rejected for having no dot, and "a@b." is rejected for its
                // trailing dot.
                string[] mailarr = usernameStr.Split(new char[] { '@' });
                if (!mailarr[1].Contains("."))
                    throw new Exception();
                if (mailarr[1].EndsWith("."))
                    throw new Exception();

                string passwordStr = values[1].ToString();
                if (string.IsNullOrEmpty(passwordStr))
                    throw new Exception();
                // Passwords shorter than six characters are rejected; "12345" disables the button.
                if (passwordStr.Length < 6)
                    throw new Exception();

                return element.TryFindResource("Wizard1BtnStyleEnabled") as Style;
            }
            catch { }

            return element.TryFindResource("Wizard1BtnStyleDisabled") as Style;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Values are 0 proxy URL, 1 login, 2 password and 3 the element. An empty URL returns the
    /// disabled style at once, without reaching the other checks.
    /// </summary>
    public class ProxyUserPanel1Convertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            FrameworkElement element = values[3] as FrameworkElement;

            try
            {
                if (string.IsNullOrEmpty(values[0].ToString()))
                {
                    return element.TryFindResource("Wizard1BtnStyleDisabled") as Style;
                }

                string proxyURL = values[0].ToString();
                // Only absolute URIs pass, so a relative string such as "/proxy" disables the
                // button.
                if (!Uri.IsWellFormedUriString(proxyURL, UriKind.Absolute))
                    throw new Exception();

                string proxyLogin = values[1].ToString();
                if (string.IsNullOrEmpty(proxyLogin))
                    throw new Exception();

                string proxyPassword = values[2].ToString();
                if (string.IsNullOrEmpty(proxyPassword))
                    throw new Exception();
            }
            catch
            {
                return element.TryFindResource("Wizard1BtnStyleDisabled") as Style;
            }
            // This is reached only after URL, login and password all pass.
            return element.TryFindResource("Wizard1BtnStyleEnabled") as Style;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Values 0 to 6 are name, company, phone, country, e-mail, password and confirmation, and
    /// value 7 is the element.
    /// </summary>
    public class RegFormConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            FrameworkElement element = values[7] as FrameworkElement;

            try
            {
                string nameStr = values[0].ToString();
                if (string.IsNullOrEmpty(nameStr))
                    throw new Exception();

                string companyStr = values[1].ToString();
                if (string.IsNullOrEmpty(companyStr))
                    throw new Exception();

                string phoneStr = values[2].ToString();
                if (string.IsNullOrEmpty(phoneStr))
                    throw new Exception();
                // The phone number needs at least ten characters and must parse as a long. For
                // example, "555-123-4567" fails the parse, and so does a number too large for a
                // long; the resulting exception is caught.
                if (phoneStr.Length < 10)
                    throw new Exception();
                long.Parse(phoneStr);

                string countryStr = values[3].ToString();
                if (string.IsNullOrEmpty(countryStr))
                    throw new Exception();

                string emailStr = values[4].ToString();
                // Uses the same address and domain checks as the login converter.
                var email = new MailAddress(emailStr);

                string[] mailarr = emailStr.Split(new char[] { '@' });
                if (!mailarr[1].Contains("."))
                    throw new Exception();
                if (mailarr[1].EndsWith("."))
                    throw new Exception();

                string passwordStr = values[5].ToString();
                if (string.IsNullOrEmpty(passwordStr))
                    throw new Exception();
                if (passwordStr.Length < 6)
                    throw new Exception();

                string confirmPasswordStr = values[6].ToString();
                if (string.IsNullOrEmpty(confirmPasswordStr))
                    throw new Exception();

                // The comparison is exact and case-sensitive, so "Secret1" and "secret1" do not
                // match.
                if (passwordStr != confirmPasswordStr)
                    throw new Exception();

                return element.TryFindResource("Wizard1BtnStyleEnabled") as Style;
            }
            catch { }

            return element.TryFindResource("Wizard1BtnStyleDisabled") as Style;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
