/*
 * Takes the proxy address and credentials from the user, with the address pre-filled from the
 * registry's proxy setting. It stores them in GlobalVariables and checks the licensing service
 * through that proxy before handing over to LoadingPage. A failed check keeps the user on this
 * page with a message; Cancel closes the application.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Combiners;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Pages
{
    /// <summary>
    /// Asks for the proxy when the licensing service can't be reached directly.
    /// </summary>
    public partial class ProxyPage : Page
    {
        public ProxyPage()
        {
            InitializeComponent();
            // Tag starts empty and then follows every password change, because
            // PasswordBox.Password is not a dependency property that a binding could watch.
            pwdProxy.Tag = string.Empty;
            string proxyUrl;
            int proxyPort;
            if (RegistryOps.CheckIfProxy(out proxyUrl, out proxyPort))
                txtProxyUrl.Text = string.Format("http://{0}:{1}", proxyUrl, proxyPort);
            // The button styles live in the window's resources, found once the page is in it.
            Loaded += (s, e) => BindingOperations.GetMultiBindingExpression(btnOk, StyleProperty)?.UpdateTarget();
        }

        private void pwdProxy_PasswordChanged(object sender, RoutedEventArgs e)
        {
            pwdProxy.Tag = pwdProxy.Password;
        }

        /// <summary>
        /// The values go into GlobalVariables before the check, because CheckIfOnInternet(true)
        /// reads the proxy from there. When the check fails they stay stored.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            GlobalVariables.ProxyUrl = txtProxyUrl.Text;
            GlobalVariables.ProxyUser = txtProxyUser.Text;
            GlobalVariables.ProxyPassWord = pwdProxy.Password;
            if (!Common.CheckIfOnInternet(true))
            {
                NoConnectionTxtBlk.Visibility = Visibility.Visible;
                return;
            }
            // Passing true keeps ProxyUrl; LoadingPage clears it when given false.
            NavigationService.Navigate(new LoadingPage(true));
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Misc.ShutDownApp(Window.GetWindow(this));
        }
    }
}
