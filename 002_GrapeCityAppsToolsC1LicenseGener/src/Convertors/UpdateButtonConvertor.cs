/*
 * Enables the update button's style only when at least one ProjectControl in a panel's children
 * has its AllCheckbox checked. Value 0 is the children collection and value 1 is the element used
 * to look up the style. Any failure, including a missing collection, leaves the disabled style.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Controls;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Convertors
{
    public class UpdateButtonConvertor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            FrameworkElement element = values[1] as FrameworkElement;
            try
            {
                // If value 0 is not a UIElementCollection, the cast gives null, OfType throws, and
                // the catch returns the disabled style.
                var pnls = values[0] as System.Windows.Controls.UIElementCollection;
                var lst = pnls.OfType<ProjectControl>().ToList();
                // Only an explicit true counts. A null (indeterminate) or false checkbox does not
                // enable the button.
                bool? isSelected = lst?.Any(p => p.AllCheckbox.IsChecked == true);
                if (isSelected == true)
                {
                    return element.TryFindResource("Wizard1BtnStyleEnabled") as Style;
                }
            }
            catch
            {

            }
            return element.TryFindResource("Wizard1BtnStyleDisabled") as Style;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
