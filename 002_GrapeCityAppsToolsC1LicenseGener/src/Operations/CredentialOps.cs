/*
 * Looks up a stored Windows credential for a target by loading an embedded credential-management
 * assembly from resources and driving its Credential type through reflection. Success requires
 * both a non-empty user name and a non-empty password; otherwise the out values may be partly
 * filled while false is returned.
 */
using GrapeCity.Apps.Tools.C1LicenseGenerator.Properties;
using System;
using System.Reflection;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    static class CredentialOps
    {
        /// <summary>
        /// Tries to read credentials from windows credential manager for the given URI and port.
        /// </summary>
        /// <param name="target">URI</param>
        /// <param name="port">Port</param>
        /// <param name="UserName">User name</param>
        /// <param name="Password">Password</param>
        /// <returns>True if success</returns>
        internal static bool GetIEProxyCredential(string target, int port, out string UserName, out string Password)
        {
            UserName = "";
            Password = "";
            try
            {
                // The assembly comes from resource bytes, so no file on disk is needed.
                byte[] b = Resources.CredentialManagement;
                Assembly assembly = Assembly.Load(b);
                Type t = assembly.GetType("CredentialManagement.Credential");

                if (t != null)
                {
                    // Creates a Credential instance, sets its Target, and then calls Load; only a
                    // non-null result from Load lets the stored values be read.
                    var credential= Activator.CreateInstance(t);
                    BindingFlags BindingFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance;
                    t.GetProperty("Target").SetValue(credential, target, null);
                    MethodInfo method = t.GetMethod("Load", BindingFlags);
                    if (method != null)
                    {
                        var retVal = method.Invoke(credential, null);
                        if ( retVal!= null)
                        {
                            var username = t.GetProperty("Username").GetValue(credential,null);
                            // Null or empty values leave the out parameters as the empty strings
                            // set at the start.
                            if (username != null  && !String.IsNullOrEmpty(username.ToString()))
                            {
                                UserName = username.ToString();
                            }
                                var password = t.GetProperty("Password").GetValue(credential, null);
                            if (password != null && !String.IsNullOrEmpty(password.ToString()))
                            {
                                Password = password.ToString();
                            }

                            // Both values must be present to return true. A user name without a
                            // password is still placed in UserName, but the method returns false.
                            if (!String.IsNullOrEmpty(UserName) && !String.IsNullOrEmpty(Password))
                            {
                                return true;
                            }
                        }

                    }
                }
            }
            catch
            {
            }
            // Reached when the type or Load method is missing, Load returns null, a value is
            // missing, or any reflection or load step throws.
            return false;
        }
    }
}
