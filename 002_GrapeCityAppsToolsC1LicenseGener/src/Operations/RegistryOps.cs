/*
 * Reads and writes values under the current user's registry hive: the system proxy setting, a
 * stored UID, an installer identifier and a logger caller entry. IsUIDPresent reads the UID value
 * that CreateUID writes and RemoveUID deletes, and Misc.GetCustomerID goes through IsUIDPresent.
 * CreateUID and RemoveUID pass exceptions to the caller, while CheckIfProxy, IsUIDPresent and
 * SetLoggerCallInstance catch them and return false.
 */
using System;
using Microsoft.Win32;
namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    internal static class RegistryOps
    {
        private const string INTERNETSETTINGSREG = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings";

        internal static bool CheckIfProxy(out string proxyUrl, out int proxyPort)
        {
            proxyUrl = "";
            proxyPort = 0;
            using RegistryKey internetSettings = Registry.CurrentUser.OpenSubKey(INTERNETSETTINGSREG, false);
            if (internetSettings == null)
                return false;

            try
            {
                // A missing ProxyEnable value converts to false, so the method returns false
                // without reading ProxyServer.
                bool proxyenable = Convert.ToBoolean(internetSettings.GetValue("ProxyEnable"));
                if (proxyenable)
                {
                    string server = internetSettings.GetValue("ProxyServer").ToString();
                    // ProxyServer must be "host:port", e.g. "proxy.local:8080" gives "proxy.local"
                    // and 8080; a value with no colon or a non-numeric port throws and returns
                    // false.
                    string[] proxyDetails = server.Split(new[] { ':' });
                    proxyUrl = proxyDetails[0];
                    proxyPort = Int32.Parse(proxyDetails[1]);
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;

        }

        internal static bool IsUIDPresent(out string UID)
        {
            UID = string.Empty;
            try
            {
                RegistryKey ComponentOne = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ComponentOne");
                if (ComponentOne == null)
                    return false;

                object u = ComponentOne.GetValue("UID");
                if (u == null)
                    return false;

                UID = u.ToString();
                return true;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Returns the default value of the installer key; once a GUID is stored there, later calls
        /// return the same one.
        /// </summary>
        internal static string GetWebInstallerKey()
        {
            string keyPath = @"Software\ComponentOne\WebInstaller";
            using RegistryKey ress = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, false);
            if (ress != null)
            {
                try
                {
                    return ress.GetValue("").ToString();
                }
                catch
                {
                    // Reading the default value failed, e.g. because it is unset, so a new GUID is
                    // stored as the default value and returned.
                    string tempId = Guid.NewGuid().ToString();
                    using RegistryKey or = Registry.CurrentUser.OpenSubKey(keyPath, true);
                    or.SetValue("", tempId);
                    return tempId;
                }
            }

            else
            {
                using RegistryKey software = Registry.CurrentUser.OpenSubKey("Software", true);
                // The key does not exist yet, so it is created under Software before a new GUID is
                // stored in it.
                software.CreateSubKey(@"ComponentOne\WebInstaller").Close();
                string tempId = Guid.NewGuid().ToString();
                using RegistryKey wr = Registry.CurrentUser.OpenSubKey(keyPath, true);
                wr.SetValue("", tempId);
                return tempId;
            }

        }

        internal static void CreateUID(string UID)
        {
            // Opens the key for writing, creating it if absent, and overwrites any existing UID.
            RegistryKey C1Lic = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ComponentOne", true);
            if (C1Lic == null)
                C1Lic = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ComponentOne");
            C1Lic.SetValue("UID", UID);
        }

        internal static void RemoveUID()
        {
            RegistryKey C1Lic = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ComponentOne", true);
            if (C1Lic == null)
                return;
            // When the key exists but holds no UID value, DeleteValue throws to the caller.
            C1Lic.DeleteValue("UID");
        }

        /// <summary>
        /// Does not create the key: if it is absent the method returns false. The value name is the
        /// encrypted caller GUID, its data is another encrypted random GUID, and the caller
        /// receives the unencrypted caller GUID.
        /// </summary>
        internal static bool SetLoggerCallInstance(out string callerId)
        {
            callerId = "";
            try
            {
                using RegistryKey C1Lic = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ComponentOne", true);
                if (C1Lic == null)
                    return false;
                string callerID = Guid.NewGuid().ToString();
                C1Lic.SetValue(CryptOps.Encrypt(callerID), CryptOps.Encrypt(Guid.NewGuid().ToString()));
                callerId = callerID;
                return true;
            }
            catch
            {
                return false;
            }

        }
    }
}
