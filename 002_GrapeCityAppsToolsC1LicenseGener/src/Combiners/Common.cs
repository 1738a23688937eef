using System;
using System.Net;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Combiners
{
    /// <summary>
    /// Checks that join the dialog's pages to the licensing service.
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// Whether the licensing service answers. With useProxy the request goes through the proxy
        /// in GlobalVariables.Proxy*, else through the system's settings. Any answer from the
        /// server, an HTTP error status included, counts as connected; a proxy that asks for
        /// credentials does not.
        /// </summary>
        internal static bool CheckIfOnInternet(bool useProxy)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServiceInteractionOps.service1Url);
                request.Method = "HEAD";
                request.Timeout = 15000;
                if (useProxy && !string.IsNullOrEmpty(GlobalVariables.ProxyUrl))
                {
                    request.Proxy = new WebProxy(GlobalVariables.ProxyUrl, true)
                    {
                        Credentials = new NetworkCredential(GlobalVariables.ProxyUser, GlobalVariables.ProxyPassWord)
                    };
                }
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode is HttpStatusCode status && status != HttpStatusCode.ProxyAuthenticationRequired)
            {
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
