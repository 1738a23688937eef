/*
 * Shows a page listing license keys, one control per key, each labelled with its product and a
 * validity quarter worked out from the key text. The constructor parses each entry and fills the
 * stack panel. The buttons close the app, go home, or resize the window and go back, using the
 * flag kept from construction.
 */
using System;
using System.Windows;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Enums;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Pages
{
    /// <summary>
    /// Interaction logic for InstalledKeys.xaml
    /// </summary>
    public partial class InstalledKeys
    {
        #region Fields (1)

        private readonly bool _showAuth;

        #endregion Fields

        #region Constructors (1)

        public InstalledKeys(string[] keys, bool showAuth)
        {
            InitializeComponent();
            GraphicsOperations.AnimateSize(435, 576, AnimationMode.None);
            foreach (string key1 in keys)
            {
                // Each entry must be "key;product"; with no semicolon, keyVals[1] throws.
                string[] keyVals = key1.Split(';');
                string product = keyVals[1].Trim();
                string key = keyVals[0].Trim();
                string validDate = String.Format("Valid Till: {0}",
                    this.GetValidTill(key));
                var skic = new Controls.SerialKeysInfoCtrl(product, validDate, key);
                StackPnlKey.Children.Add(skic);
            }
            this._showAuth = showAuth;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Operations.Misc.ShutDownApp(Window.GetWindow(this));
        }

        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            PageOps.GoHome(this.NavigationService);
        }

        private string GetValidTill(string key)
        {
            // Takes characters 2 to 4 of the part before the first dash: for "AB419-..." that
            // gives "419", so quarter is "4" and year is 2019, giving "2020 Q4".
            string expDateStr = key.Split('-')[0].Trim().Substring(2, 3);
            string year = "20" + expDateStr.Substring(1, 2);
            string quarter = expDateStr.Substring(0, 1);

            return (int.Parse(year) + 1) + " Q" + quarter;
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // The width restored depends on the flag passed to the constructor.
            if (_showAuth)
                GraphicsOperations.AnimateSize(650, 576, AnimationMode.Fast);
            else
                GraphicsOperations.AnimateSize(550, 576, AnimationMode.Fast);

            this.NavigationService.GoBack();
        }

        #endregion Constructors
    }
}
