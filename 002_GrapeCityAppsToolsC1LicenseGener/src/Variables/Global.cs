/*
 * Process-wide static state shared by the extension's code: the solution, the product data, the
 * auth code, the open windows and the proxy settings.
 */
using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using Microsoft.VisualStudio.Shell.Interop;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Variables
{
    static class Global
    {
        internal static IVsSolution Solution { get; set; }
        internal static XDocument ProductsList { get; set; }
        /// <summary>
        /// This is the only member with an initializer, so it starts as an empty list while the
        /// others start as null.
        /// </summary>
        internal static List<ProductInfo> ProductInfos = new List<ProductInfo>();
        internal static string AuthCode { get; set; }
        internal static Window MainWindow { get; set; }
        /// <summary>
        /// ErrorDisplayControl sets this to null when its close button is clicked.
        /// </summary>
        internal static Window ErrorWindow { get; set; }
        internal static NavigationWindow MainNavWindow { get; set; }
        internal static string ProxyUrl { get; set; }
        internal static string ProxyUser { get; set; }
        internal static string ProxyPassWord { get; set; }
    }
}
