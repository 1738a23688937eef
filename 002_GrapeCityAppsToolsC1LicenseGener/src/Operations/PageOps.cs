using System.Windows.Navigation;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    internal static class PageOps
    {
        /// <summary>
        /// Navigates to main page
        /// </summary>
        /// <param name="navSvc">Navigation service</param>
        internal static void GoHome(NavigationService navSvc)
        {
            GraphicsOperations.AnimateSize(443, 576);
            while (navSvc.CanGoBack)
                navSvc.GoBack();
        }
    }
}
