/*
 * Calls a remote licensing web service to sign customers in, register them, list products that can
 * be licensed at run time and fetch run-time license keys. Each of the four internal operations
 * first gets a fresh bearer token from GetClientToken, then sends its request with that token and
 * reads a JSON reply whose Code, Message and Value fields decide the outcome, where a Code of "0"
 * means success. Each call builds its own WebClient and applies the proxy settings held in
 * GlobalVariables, so no client state is shared between calls. Failures come back as a false
 * return with text in an out parameter, and exceptions thrown during the web exchange are caught.
 */
namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Dynamic;
    using System.Linq;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Stateless helpers that share only the constants below and the proxy settings read from
    /// GlobalVariables on every call.
    /// </summary>
    static class ServiceInteractionOps
    {
        /// <summary>
        /// Base address that every endpoint path below is appended to with string.Format.
        /// </summary>
        internal const string service1Url = "https://licensing.example:44301";
        /// <summary>
        /// Sent only in the token request form built by GetClientToken, together with the secret
        /// and scope below.
        /// </summary>
        private const string clientID = "YOUR_CLIENT_ID";
        private const string clientSecret = "YOUR_CLIENT_SECRET";
        private const string scope = "SupportOne";

        /// <summary>
        /// method to retrieve token. This is the first call to the web service which
        /// should be used for all subsequent communication with the web service.
        /// </summary>
        /// <param name="clientToken">token retrieved from web service</param>
        /// <returns>indicates whether the token was retrieved ok or not</returns>
        static private bool GetClientToken(out string clientToken)
        {
            // Assigned first so the out value is defined on every path; it stays empty when the
            // reply holds no access_token.
            clientToken = string.Empty;

            var url = string.Format("{0}/identity/connect/token", service1Url);

            // UploadValues sends these pairs as a URL-encoded form body for a client-credentials
            // token request.
            var postData = new NameValueCollection();
            postData.Add("client_id", clientID);
            postData.Add("client_secret", clientSecret);
            postData.Add("grant_type", "client_credentials");
            postData.Add("scope", scope);
            postData.Add("Content-Length", "3495");
            WebClient wb = new WebClient();
            // A proxy is used only when a proxy URL is configured; the true argument makes local
            // addresses bypass it.
            if (!string.IsNullOrEmpty(GlobalVariables.ProxyUrl))
            {
                wb.Proxy = new WebProxy(GlobalVariables.ProxyUrl, true)
                {
                    Credentials = new NetworkCredential(GlobalVariables.ProxyUser, GlobalVariables.ProxyPassWord)
                };
            }
            try
            {
                // UploadValues posts synchronously and throws a WebException for network errors
                // and non-success HTTP status codes, which the catch below turns into a message.
                var response = wb.UploadValues(url, postData);
                var respString = Encoding.Default.GetString(response);
                // Decoding the response.
                if (respString.Contains("access_token"))
                {
                    // Json.NET returns a dynamic JObject; taking .Value of the access_token JValue
                    // yields the bare string rather than its JSON text with quotes.
                    dynamic responseObj = JsonConvert.DeserializeObject(respString);
                    // remove quotes
                    clientToken = responseObj.access_token.Value;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception text is returned through the token parameter so callers can pass
                // it on as their serviceMsg.
                clientToken = ex.Message;
            }
            // Reached after an exception or a reply without a token.
            return false;
        }

        /// <summary>
        /// gets customer details which will be used to send serial number to.
        /// </summary>
        /// <param name="passWord">cid portal password</param>
        /// <param name="userName">cid portal user name</param>
        /// <param name="code">customer object message code</param>
        /// <param name="custID">customer id</param>
        /// <param name="custFName">customer first name</param>
        /// <param name="custLName">customer last name</param>
        /// <param name="custCName">customer company name</param>
        /// <param name="serviceMsg">service message, if any will be returned in this string</param>
        /// <returns>indicates whether the object was updated  or not</returns>
        static internal bool GetCustomerID(string passWord,
                                            string userName,
                                            out string code,
                                            out int custID,
                                            out string custFName,
                                            out string custLName,
                                            out string custCName,
                                            out string serviceMsg)
        {
            // Defaults that the caller sees unchanged whenever the method returns before the
            // service answers.
            code = "0";
            custID = 0;
            custFName = string.Empty;
            custLName = string.Empty;
            custCName = string.Empty;
            serviceMsg = string.Empty;
            var token = string.Empty;

            // On failure, serviceMsg receives whatever GetClientToken left in token: an exception
            // message or an empty string.
            if (!GetClientToken(out token))
            {
                serviceMsg = token;
                return false;
            }
            var url = string.Format("{0}/api/customer/loginforlicense", service1Url);

            // Json.NET serializes the ExpandoObject as a plain JSON object, keeping property
            // insertion order, e.g. {"UserDetails":"...","Password":"..."}.
            dynamic data = new ExpandoObject();
            data.UserDetails = userName;
            data.Password = passWord;
   
            string serviceDate = JsonConvert.SerializeObject(data);
            WebClient wb = new WebClient();
            if (!string.IsNullOrEmpty(GlobalVariables.ProxyUrl))
            {
                wb.Proxy = new WebProxy(GlobalVariables.ProxyUrl, true)
                {
                    Credentials = new NetworkCredential(GlobalVariables.ProxyUser, GlobalVariables.ProxyPassWord)
                };
            }

            // Every service request after the token call carries the token as a bearer
            // authorization header.
            wb.Headers.Add("authorization", "bearer " + token );
            wb.Headers.Add("content-type", "application/json");
            try
            {
                // UploadString sends the JSON body with POST, its default method.
                string response = wb.UploadString(url, serviceDate);
                dynamic responseObject = JsonConvert.DeserializeObject(response);
                // The dynamic Code value is converted to string here, so success is tested as the
                // text "0" rather than a number.
                code = responseObject.Code;
                // On a non-zero code only the service message is returned, and the customer
                // outputs keep their defaults.
                if (code != "0")
                {
                    serviceMsg = responseObject.Message;
                    return false;
                }
                // On success, Value holds a nested customer object whose fields fill the out
                // parameters.
                custID = responseObject.Value.CustomerId;
                custFName = responseObject.Value.CustomerFirstName;
                custLName = responseObject.Value.CustomerLastName;
                custCName = responseObject.Value.CustomerCompanyName;
                // The service message is passed back even on success.
                serviceMsg = responseObject.Message;
            }
            
            catch (Exception ex)
            {
                // Network errors, HTTP error statuses and failed conversions while reading the
                // reply all end up here.
                serviceMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// call to web service to create a new user account
        /// </summary>
        /// <param name="eMail">new user email address</param>
        /// <param name="userName">unique user name</param>
        /// <param name="fName">first name</param>
        /// <param name="lName">last name</param>
        /// <param name="phone">contact number</param>
        /// <param name="pssWord">password</param>
        /// <param name="companyName">company name</param>
        /// <param name="code">message code</param>
        /// <param name="custID">customer id</param>
        /// <param name="serviceMsg">service message if any</param>
        /// <returns>indicates whether the process was successful or not</returns>
        static internal bool RegisterUser(string eMail,
                                            string userName,
                                            string fName,
                                            string lName,
                                            string phone,
                                            string pssWord,
                                            string companyName,
                                            out string code,
                                            out int custID,
                                            out string serviceMsg)
        {
            code = "0";
            serviceMsg = "";
            custID = 0;

            string clientToken = "";
            // Same token step as the other operations; a failed token call ends registration
            // before anything is sent.
            if (!GetClientToken(out clientToken))
            {
                serviceMsg = clientToken;
                return false;
            }

            var url = string.Format("{0}/api/customer/register", service1Url);

            // now build the data object to be sent.
            dynamic data = new ExpandoObject();
            data.EmailAddress = eMail;
            data.FirstName = fName;
            data.LastName = lName;
            data.Password = pssWord;
            data.CompanyName = companyName;
            // Fixed values sent with every registration request.
            data.CustomerTypeId = 46;
            data.SourceId = 22346;

            string serviceDate = JsonConvert.SerializeObject(data);

            WebClient wb = new WebClient();
            if (!string.IsNullOrEmpty(GlobalVariables.ProxyUrl))
            {
                wb.Proxy = new WebProxy(GlobalVariables.ProxyUrl, true)
                {
                    Credentials = new NetworkCredential(GlobalVariables.ProxyUser, GlobalVariables.ProxyPassWord)
                };
            }
            
            wb.Headers.Add( "Authorization", "Bearer " + clientToken );
            wb.Headers.Add("content-type", "application/json");
            try
            {
                var response = wb.UploadString(url, serviceDate);
                dynamic responseObject = JsonConvert.DeserializeObject(response);
                code = responseObject.Code;
                // Value is read as the new customer ID only when Code equals 0, e.g. Code 0 with
                // Value 1234 gives custID 1234; any other Code leaves 0.
                custID = (responseObject.Code == 0) ? responseObject.Value : 0;
                // Message is captured before the code check, so the caller gets it on both success
                // and failure.
                serviceMsg = responseObject.Message;
                if (code != "0")
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                serviceMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// get all products capable of being licensed at run time
        /// </summary>
        /// <param name="licensableProducts">list of products</param>
        /// <param name="serviceMsg">service message, if any</param>
        /// <returns>indicates whether the request was successful or not</returns>
        static internal bool GetLicensableProducts(out List<string> licensableProducts, out string serviceMsg, out string code)
        {
            // Created before anything else so the caller always gets a list, empty on every
            // failure path.
            licensableProducts = new List<string>();
            string clientToken = "";
            serviceMsg = "";
            code = "";
            if (!GetClientToken(out clientToken))
            {
                serviceMsg = clientToken;
                return false;
            }
            var url = string.Format("{0}/api/GetRunTimeLicenseableProducts",service1Url);
            WebClient wb = new WebClient();
            if (!string.IsNullOrEmpty(GlobalVariables.ProxyUrl))
            {
                wb.Proxy = new WebProxy(GlobalVariables.ProxyUrl, true)
                {
                    Credentials = new NetworkCredential(GlobalVariables.ProxyUser, GlobalVariables.ProxyPassWord)
                };
            }

            wb.Headers.Add("authorization", "bearer " + clientToken);
            wb.Headers.Add("content-type", "application/json");
            try
            {
                // DownloadString issues a GET, so the content-type header set above accompanies no
                // request body.
                var response = wb.DownloadString(url);
                dynamic responseObject = JsonConvert.DeserializeObject(response);
                code = responseObject.Code;
                serviceMsg = responseObject.Message;
                if (code != "0")
                {
                    return false;
                }

                // Value is one comma-separated string; Split does not trim, so "A, B" yields "a"
                // and " b" after lowering.
                string responseString = responseObject.Value;
                List<string> products = responseString.Split(',').ToList();
                // we want get these products in lower case to make comparison match
                foreach (var item in products)
                {
                    // ToLower uses the current culture's casing rules.
                    licensableProducts.Add(item.ToLower());
                }
            }
            catch (Exception ex)
            {
                serviceMsg = ex.Message;
                return false;
            }
            return true;
        }

       /// <summary>
       /// get runtime license key for given license key
       /// </summary>
       /// <param name="appName"></param>
       /// <param name="customerID"></param>
       /// <param name="serialNum"></param>
       /// <param name="refDll"></param>
       /// <param name="runTimeKey"></param>
       /// <param name="serviceMsg"></param>
       /// <returns>boolean true if no error</returns>
        static internal bool GetRunTimeLicenseKey(string appName,
                                                  int customerID,
                                                  string serialNum,
                                                  string refVersion,
                                                  string refDll,
                                                  out string runTimeKey,
                                                  out string serviceMsg)
        {
            // Both outputs start empty; runTimeKey doubles as the carrier of the service's error
            // message below.
            runTimeKey = "";
            serviceMsg = "";

            string clientToken = "";
            if (!GetClientToken(out clientToken))
            {
                serviceMsg = clientToken;
                return false;
            }
            var url = string.Format("{0}/api/RetrieveRunTimeLicense",service1Url);

            dynamic data = new ExpandoObject();
            data.CustomerID = customerID;
            data.AppName = appName;
            data.SerialNumber = serialNum;
            // DateTime.ToString without a format uses the current culture, so the text of this
            // timestamp depends on the machine's settings.
            data.DateOfOperation = DateTime.UtcNow.ToString();
            data.ReferenceVersion = refVersion;
            data.RefDllName = refDll;

            string serviceDate = JsonConvert.SerializeObject(data);

            WebClient wb = new WebClient();
            if (!string.IsNullOrEmpty(GlobalVariables.ProxyUrl))
            {
                // Unlike the other calls, false here routes local addresses through the proxy as
                // well.
                wb.Proxy = new WebProxy(GlobalVariables.ProxyUrl, false)
                {
                    Credentials = new NetworkCredential(GlobalVariables.ProxyUser, GlobalVariables.ProxyPassWord)
                };
            }
            wb.Headers.Add("authorization", "bearer " + clientToken);
            wb.Headers.Add("content-type", "application/json");
            try
            {
                var response = wb.UploadString(url, serviceDate);
                dynamic responseObject = JsonConvert.DeserializeObject(response);
                // code stays dynamic and is compared with the integer 0 below instead of the
                // string "0".
                var code = responseObject.Code;
                // On a non-zero code runTimeKey receives the service Message instead of a key,
                // while serviceMsg stays empty, so callers read the error text from runTimeKey on
                // that path.
                runTimeKey = (code == 0) ? responseObject.Value : responseObject.Message;
                if (code != 0)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions set serviceMsg in this method; runTimeKey is then empty.
                serviceMsg = ex.Message;
                return false;
            }
            return true;
        }
    }
}
