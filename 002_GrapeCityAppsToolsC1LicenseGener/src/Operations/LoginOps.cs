using System;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Enums;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    static class LoginOps
    {
        /// <summary>
        /// Checks if login is required to get purchased license info. It first checks if any registry key already
        /// has a UID. The UID entry includes customer ID, customer name etc.
        /// </summary>
        /// <param name="customerID">Customer ID whe parsed from UID</param>
        /// <param name="custFName">Customer first name when parsed from UID</param>
        /// <param name="custLName">Customer last name when parsed from UID</param>
        /// <param name="custCName">Customer complete name when parsed from UID</param>
        /// <returns>True if requires login</returns>
        internal static bool IsLoginRequired(
            out int customerID,
            out string custFName,
            out string custLName,
            out string custCName
            )
        {
            string uid = "";
            customerID = 0;
            custFName = String.Empty;
            custLName = String.Empty;
            custCName = String.Empty;

            int c = 0;
            if (RegistryOps.IsUIDPresent(out uid))
            {
                if (!XmlOps.ParseUID(uid, out c, out custFName, out custLName, out custCName))
                {
                    return true;
                }
                customerID = c;
                return false;
            }
            return true;
        }
    }
}
