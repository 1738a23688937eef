/*
 * Hosts the extension's page-based dialog as a navigation window. On construction it applies the
 * WindowStyle resource, publishes itself in GlobalVariables.MainNavWindow and picks the first page
 * by connectivity: LoadingPage when the internet check passes, otherwise ProxyPage.
 */
using System.Windows.Navigation;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Combiners;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Pages;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow :  NavigationWindow
    {
        public MainWindow()
        {
            InitializeComponent();

            // This runs after InitializeComponent so that the XAML resources, which hold the
            // WindowStyle key, are already loaded; the as cast leaves Style null if that entry is
            // missing or not a Style.
            this.Style = this.Resources["WindowStyle"] as System.Windows.Style;
            GlobalVariables.MainNavWindow = this;

            
            if (Common.CheckIfOnInternet(false))
            {
                LoadingPage lp=new LoadingPage(false);
                this.NavigationService.Navigate(lp);
            }
            else
            {
                var proxyPage = new ProxyPage();
                this.NavigationService.Navigate(proxyPage);

            }

        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                // DragMove throws when the left button is no longer pressed, and the empty catch
                // ignores that.
                try
                {
                    this.DragMove();
                }
                catch 
                {
                }
            }
        }
    }
}
