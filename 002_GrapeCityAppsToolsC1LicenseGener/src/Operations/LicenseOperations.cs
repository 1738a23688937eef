/*
 * Wraps two embedded tools. Creating an instance extracts the activation assembly to a temp file.
 * GetInstalledKeyList loads that same assembly in memory and queries it by reflection for
 * installed keys. GetAuthorizationNumber extracts a second embedded library, c1sac.dll, before
 * reading a number through C1SacWrapper.
 */
using GrapeCity.Apps.Tools.C1LicenseGenerator.Properties;
using Microsoft.Win32;
using System.Reflection;
using System.Security.Principal;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    public class LicenseOperations
    {
        #region Fields

        /// <summary>
        /// Holds the path returned when the activation executable is extracted in the constructor.
        /// </summary>
        private string _licenseActivationExe = string.Empty;

        #endregion

        #region Constructor

        public LicenseOperations()
        {
            _licenseActivationExe = Misc.XtractResourceToTemp(Resources.C1LicenseActivation, "C1LicenseActivation.exe", string.Empty);
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Loads the activation bytes as an assembly and calls its public static
        /// QueryKeys.GetInstalledKeys. Returns null if the type or method is missing, if the result
        /// is not a string array, or if anything throws.
        /// </summary>
        public string[] GetInstalledKeyList()
        {
            try
            {
                var rawAssembly = Resources.C1LicenseActivation;
                var assembly = Assembly.Load(rawAssembly, null);
                var theType = assembly?.GetType("C1LicenseActivation.QueryKeys");
                if (theType != null)
                {
                    var bindingAttr = BindingFlags.Static | BindingFlags.Public;
                    var method = theType.GetMethod("GetInstalledKeys", bindingAttr);
                    if (method != null)
                    {
                        var result = method.Invoke(null, null);
                        return result as string[];
                    }
                }
            }
            catch { }
            return null;
        }
               

        public string GetAuthorizationNumber()
        {
            // Extracts c1sac.dll into C:\Windows\Temp first. If that returns an empty path, no
            // wrapper is created and an empty string is returned.
            string xtractedFile = Misc.XtractResourceToTemp(Resources.c1sac, "c1sac.dll", "C:\\Windows\\Temp");
            if (!string.IsNullOrEmpty(xtractedFile))
            {
                // The wrapper is disposed right after its single call.
                using (C1SacWrapper c1sAPI = new C1SacWrapper())
                    return c1sAPI.GetAuthenticationNumber();
            }
            else
                return string.Empty;
            
        }
        #endregion
    }

}
