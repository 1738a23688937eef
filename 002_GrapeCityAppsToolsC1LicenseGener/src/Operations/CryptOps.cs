using System;
using System.Security.Cryptography;
using System.Text;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    /// <summary>
    /// Protects text for the current user (the login cache in the registry, the usage data handed
    /// to the logger) and gives it back as Base64.
    /// </summary>
    internal static class CryptOps
    {
        internal static string Encrypt(string text)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Throws when the text was not made by Encrypt for this user.
        /// </summary>
        internal static string Decrypt(string text)
        {
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }
    }
}
