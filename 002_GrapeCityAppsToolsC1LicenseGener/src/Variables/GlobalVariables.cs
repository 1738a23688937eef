/*
 * Holds process-wide state that the extension's command, windows and pages share through static
 * members. This covers the open solution and its file name, the main navigation window, proxy
 * settings, customer and machine details, and product and project lists. The values last for the
 * life of the process, so they carry over between dialog openings until overwritten.
 */
using System;
using System.Collections.Generic;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using Microsoft.VisualStudio.Shell.Interop;
using Newtonsoft.Json.Linq;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Variables
{
    static class GlobalVariables
    {
        internal const string Version = "2017.3.1.4";

        /// <summary>
        /// These start as empty strings rather than null, so reads made before any assignment see
        /// an empty path.
        /// </summary>
        internal static string PackagesFolder = string.Empty; 
        internal static string AssemblyFolder = string.Empty;         

        internal static List<JObject> Logs = new List<JObject>(); 


        /// <summary>
        /// This is assigned from the SVsSolution service when the menu command registers, and again
        /// on each menu invocation.
        /// </summary>
        internal static IVsSolution Solution { get; set; }

        internal static System.Windows.Navigation.NavigationWindow MainNavWindow { get;set; }

        internal static string ProxyUrl { get; set; }

        internal static string ProxyUser { get; set; }

        internal static string ProxyPassWord { get; set; }

        internal static string[] MachineSerials { get; set; }


        internal static string CustomerCName { get; set; }
        internal static bool ToDeactivate { get; set; }

        internal static string AuthorizationNumber { get; set; }

        /// <summary>
        /// The menu handler sets this only after GetSolutionInfo reports a non-empty solution file
        /// path.
        /// </summary>
        internal static string SolutionFileName { get; set; }

        internal static List<string> RunTimeLicenseAbleProducts { get; set; }

        internal static List<ProductInfo> RTLProjects { get; set; }


        internal static List<UpdaterProjectInfo> UpdateProjects { get; set; }
                                   


        internal static string CustFName { get; set; }
        internal static string CustLName { get; set; }
    }
}
