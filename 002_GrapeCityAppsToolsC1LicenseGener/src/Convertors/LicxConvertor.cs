/*
 * Decides, from the text of the licence form fields, whether a helper link is shown and whether
 * the form's button gets its enabled or disabled style. Both converters take their inputs in a
 * fixed order from a WPF multi-binding and only convert one way. Any rule that fails throws an
 * exception, which the empty catch turns into the negative result (Hidden, or the disabled style).
 * Each class has its own copy of the serial-number pattern check.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Text.RegularExpressions;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Convertors
{
    public class LicxConvertor : IMultiValueConverter
    {
        /// <summary>
        /// Accepts a string containing five hyphen-separated groups of 7, 2, 6, 2 and 7 characters,
        /// where the first group has three digits in its middle and the third group is all digits.
        /// The pattern has no anchors, so a longer string that contains such a match also passes.
        /// </summary>
        private bool CheckIfSerialValid(string serialNum)
        {
            if (!Regex.IsMatch(serialNum, @"[A-Za-z0-9]{2}[0-9]{3}[A-Za-z0-9]{2}-[A-Za-z0-9]{2}-[0-9]{6}-[A-Za-z0-9]{2}-[A-Za-z0-9]{7}"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Expects company, user name, serial and link type as values 0 to 3, and returns a
        /// Visibility for the link named by the fourth value.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var companystring = values[0].ToString();
            var username = values[1].ToString();
            var serial = values[2].ToString();
            var linktype = values[3].ToString();
            try
            {
                // A link is Visible only when the fields it needs are filled and its own field is
                // still missing or bad. A throw or an unknown link type falls through to Hidden.
                switch (linktype)
                {
                    // The name link shows only when the serial and user name are present but the
                    // company is empty.
                    case "Name":
                        {
                            if (string.IsNullOrEmpty(serial) || string.IsNullOrEmpty(username))
                                throw new Exception();
                            if (string.IsNullOrEmpty(companystring))
                                return Visibility.Visible;
                        }
                        break;
                    // The company link shows when the company is filled but the user name is
                    // empty.
                    case "Company":
                        {
                            if (string.IsNullOrEmpty(companystring))
                                throw new Exception();

                            if (string.IsNullOrEmpty(username))
                                return Visibility.Visible;
                        }
                        break;
                    // The key link shows when company and user name are filled but the serial is
                    // empty or does not match the pattern.
                    case "Key":
                        {
                            if (string.IsNullOrEmpty(companystring) || string.IsNullOrEmpty(username))
                                throw new Exception();
                            if (string.IsNullOrEmpty(serial))
                                return Visibility.Visible;
                            if (!CheckIfSerialValid(serial))
                                return Visibility.Visible;
                        }
                        break;
                }
            }
            catch { }
            return Visibility.Hidden;
        }

        /// <summary>
        /// One-way converter: converting back always throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Chooses the enabled or disabled button style from twelve bound values. It reads 1 (product
    /// checked), 2 (user), 3 (company), 4 (serial), 5 and 6 (login, password), 8 to 10 (three
    /// flags) and 11 (the element used to look up styles). Values 0 and 7 are not read.
    /// </summary>
    public class LicxButtonEnabledConvertor : IMultiValueConverter
    {
        private bool CheckIfSerialValid(string serialNum)
        {
            if (!Regex.IsMatch(serialNum, @"[A-Za-z0-9]{2}[0-9]{3}[A-Za-z0-9]{2}-[A-Za-z0-9]{2}-[0-9]{6}-[A-Za-z0-9]{2}-[A-Za-z0-9]{7}"))
            {
                return false;
            }
            return true;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This is read before the try block because both the enabled and the disabled lookups
            // need it.
            FrameworkElement element = values[11] as FrameworkElement;

            try
            {
                bool isProductChecked = System.Convert.ToBoolean(values[1]);
                string serialNumber = values[4].ToString();

                // When the product box is checked, a valid serial is the only requirement.
                if (isProductChecked)
                {
                    if (!CheckIfSerialValid(serialNumber))
                        throw new Exception();
                }
                else
                {
                    var username = values[2].ToString();
                    var companystring = values[3].ToString();
                    // Otherwise user name, company and a valid serial are all required.
                    if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(companystring) || !CheckIfSerialValid(serialNumber))
                        throw new Exception();


                    bool proxyUser = System.Convert.ToBoolean(values[8]);
                    bool loginUser = System.Convert.ToBoolean(values[9]);
                    bool ConfigFile = System.Convert.ToBoolean(values[10]);

                    // If any of the three flags is true, login and password must also be
                    // non-empty.
                    if (proxyUser || loginUser || ConfigFile)
                    {
                        var login = values[5].ToString();
                        var password = values[6].ToString();
                        if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(login))
                            throw new Exception();
                    }
                }

                // This is reached only when no check above threw.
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
