/*
 * Shows nothing itself: once loaded, it builds a RunTimeLicenses page from the shared project list
 * and navigates straight to it.
 */
using GrapeCity.Apps.Tools.C1LicenseGenerator.Enums;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;
using Newtonsoft.Json;
using System.Windows.Controls;
using System.Windows.Threading;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Pages
{
    /// <summary>
    /// Interaction logic for TempPage.xaml
    /// </summary>
    public partial class TempPage : Page
    {
        public TempPage()
        {
            InitializeComponent();
            // Navigation waits for Loaded because a Page's NavigationService is not yet set while
            // it is being constructed.
            this.Loaded += TempPage_Loaded;
        }

        void TempPage_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // RTLProjects is read at load time, so it must be filled before this page is shown.
            RunTimeLicenses rtLic = new RunTimeLicenses(GlobalVariables.RTLProjects);
                NavigationService.Navigate(rtLic);
        }
    }
}
