/*
 * Validates one field of an optional registration form. values[0] names the field whose error
 * marker is bound, and values[1] to values[4] carry first name, last name, phone and company. Each
 * broken rule throws, and the catch turns any exception into Visible, while passing falls through
 * to Hidden. When all four details are empty the form counts as valid.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;


namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Convertors
{
    public class RegFormValConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A values array with fewer than five entries throws IndexOutOfRangeException, which
            // is caught like a failed rule and shows the marker.
            try
            {
                //values[0] is the name of the form field
                //values[1] is first name
                //values[2] is last name
                //values[3] is phone number
                //values[4] is company name

                string frmName = values[0]?.ToString();
                string fname = values[1]?.ToString();
                string lname = values[2]?.ToString();
                string phoneNum = values[3]?.ToString();
                string compNm = values[4]?.ToString();

                // The case labels must match the field names exactly, including the trailing
                // asterisk; an unmatched name yields Hidden.
                switch (frmName)
                {
                    //a field is required when any of the other details is given
                    case "First Name*":
                        // For example, last name "Smith" with an empty first name makes this
                        // marker Visible, while all four empty keeps it Hidden.
                        if (!string.IsNullOrEmpty(lname) || !string.IsNullOrEmpty(phoneNum) ||
                            !string.IsNullOrEmpty(compNm))
                        {
                            if (string.IsNullOrEmpty(fname))
                                throw new Exception();
                        }
                        break;

                    case "Last Name*":
                        if (!string.IsNullOrEmpty(fname) || !string.IsNullOrEmpty(phoneNum) ||
                            !string.IsNullOrEmpty(compNm))
                        {
                            if (string.IsNullOrEmpty(lname))
                                throw new Exception();
                        }
                        break;

                    case "Phone Number*":
                        if (!string.IsNullOrEmpty(phoneNum))
                        {
                            // Length counts characters, so "12345" fails here, and "12345 67890"
                            // passes the length test but fails long.Parse on the inner space. A
                            // number beyond the range of long overflows and also shows the marker.
                            if (phoneNum.Length < 10)
                                throw new Exception();
                            long.Parse(phoneNum); //added to check it it contains all digits
                        }
                        else
                        {
                            //when all are empty - form is devoid of dealer details
                            if (!string.IsNullOrEmpty(lname) || !string.IsNullOrEmpty(fname)
                                 || !string.IsNullOrEmpty(compNm))
                            {
                                // Unlike the name and company fields, an empty phone is an error
                                // only when some other detail has been given.
                                throw new Exception();
                            }
                        }
                        break;

                    case "Company*":
                        if (!string.IsNullOrEmpty(fname) || !string.IsNullOrEmpty(lname) ||
                            !string.IsNullOrEmpty(phoneNum))
                        {
                            if (string.IsNullOrEmpty(compNm))
                                throw new Exception();
                        }
                        break;
                }

            }
            catch { return Visibility.Visible; }
            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
