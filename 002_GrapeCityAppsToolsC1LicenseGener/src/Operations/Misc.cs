/*
 * Static helpers for a licensing tool. They check serial-number and e-mail formats, read machine
 * and user settings from the registry, merge and rewrite .licx files, locate the packages folder,
 * write resources to disk and pass collected logs to an external logger process. UpdateLicenses
 * and TrimLicenses share one line-merging rule: lines starting with "C1." in any case are
 * deduplicated and cut to their first two comma fields, other lines are kept as they are, and the
 * result is sorted and written back. PopulatePackagesFolder and UpdateUsageData use the shared
 * PackagesFolder, SolutionFileName and Logs from GlobalVariables. Many methods catch exceptions
 * and report failure with false or null.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations.DomainOps;
using static GrapeCity.Apps.Tools.C1LicenseGenerator.Variables.GlobalVariables;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    internal static class Misc
    {
        internal static bool CheckIfSerialValid(string serialNum)
        {
            // The pattern has no ^ or $ anchors, so it matches a run such as
            // "AB123CD-EF-123456-GH-ABCDEFG" anywhere inside the string, and text around it is not
            // rejected; a null argument makes Regex.IsMatch throw.
            if (!Regex.IsMatch(serialNum, @"[A-Za-z0-9]{2}[0-9]{3}[A-Za-z0-9]{2}-[A-Za-z0-9]{2}-[0-9]{6}-[A-Za-z0-9]{2}-[A-Za-z0-9]{7}"))
            {
                //Serial Number invalid
                return false;
            }

            return true;

        }

        internal static bool IsEmailValid(string email)
        {
            try
            {
                // Null and empty count as valid here and return before any parsing.
                if (string.IsNullOrEmpty(email))
                    return true;

                //Blank email is valid
                MailAddress m = new MailAddress(email);
                // The MailAddress constructor throws on a malformed address, and that lands in the
                // catch as false; split[1] is the text between the first and second '@'.
                string[] split = email.Split('@');

                if (!split[1].Contains("."))
                    return false;

                if (split[1].EndsWith("."))
                    return false;
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// The customer ID of a UID that ParseUID accepts, else 0. If no UID is stored, UID stays
        /// empty and is still passed to ParseUID.
        /// </summary>
        internal static int GetCustomerID()
        {
            string UID = string.Empty;
            int customerID = 0;
            string developerID = string.Empty, developerEmail = string.Empty, country = string.Empty;
            RegistryOps.IsUIDPresent(out UID);
            bool valid = XmlOps.ParseUID(UID, out customerID, out developerID, out developerEmail, out country);
            return valid ? customerID : 0;
        }

        internal static bool CheckIfValidSerialNumber(string serialNum)
        {
            // "eval" in any case and with surrounding whitespace passes without the pattern check;
            // other input uses the same unanchored pattern as CheckIfSerialValid, and a null
            // argument throws at Trim.
            if (serialNum.Trim().ToLower() == "eval")
                return true;

            if (!Regex.IsMatch(serialNum, @"[A-Za-z0-9]{2}[0-9]{3}[A-Za-z0-9]{2}-[A-Za-z0-9]{2}-[0-9]{6}-[A-Za-z0-9]{2}-[A-Za-z0-9]{7}"))
            {
                return false;
            }

            return true;
        }

        internal static bool CheckIf64()
        {
            bool is64 = false;
            // Reads the Identifier of the first processor entry: a missing key gives false, an
            // identifier containing "x86" gives false, and any other identifier gives true.
            using (RegistryKey processor_name = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", false))
            {
                if (processor_name == null)
                    return false;
                string identifier = processor_name.GetValue("Identifier").ToString();
                if (identifier.Contains("x86"))
                    is64 = false;
                else
                    is64 = true;
            }
            return is64;
        }

        /// <summary>
        /// Merges the license strings that AssemblyLoader reports for the referenced assemblies
        /// with the lines already in the .licx file, then rewrites the file sorted; returns false
        /// only if reading or writing the file fails.
        /// </summary>
        internal static bool UpdateLicenses(string licxFile, List<string> refAssemblies)
        {
            List<string> CustomerLicensesFromAssemblies = new List<string>();
            List<string> TotalLicenses = new List<string>();
            // A failure while loading licenses from the assemblies is ignored, so the file is
            // still processed with only its own lines.
            try
            {
                if (refAssemblies != null && refAssemblies.Any())
                {
                    AssemblyLoader AL = new AssemblyLoader();
                    List<string> licstrings = AL.GetLicenses(refAssemblies);
                    if (licstrings != null && licstrings.Any())
                        CustomerLicensesFromAssemblies.AddRange(licstrings);
                }
            }
            catch (Exception)
            {

            }
            try
            {
                // Assembly licenses go in first, so a file line identical to one of them is
                // dropped as a duplicate; assembly licenses are not deduplicated among themselves.
                TotalLicenses.AddRange(CustomerLicensesFromAssemblies);
                ////Read licx to check the licenses of custom types
                using (StreamReader licContent = new StreamReader(licxFile))
                {
                    while (!licContent.EndOfStream)
                    {
                        string linecontent = licContent.ReadLine();
                        if (string.IsNullOrEmpty(linecontent))
                            continue;

                        if (linecontent.StartsWith("C1.", StringComparison.OrdinalIgnoreCase))
                        {
                            ////Means it is grapecity license.Check if present in list.
                            if (TotalLicenses.Contains(linecontent))
                            {
                                continue;
                            }

                            ////This is for 1.5 version of .licx files
                            string[] splits = linecontent.Split(',');
                            string newLicense = linecontent;
                            if (splits.Length > 2)
                            {
                                newLicense = string.Format("{0}, {1}", splits[0].Trim(), splits[1].Trim());
                                if (TotalLicenses.Contains(newLicense))
                                    continue;


                            }
                            TotalLicenses.Add(newLicense);
                            continue;
                        }
                        else
                        {
                            // Lines without the "C1." prefix are added with no duplicate check.
                            TotalLicenses.Add(linecontent);
                        }
                    }

                }
                TotalLicenses.Sort();
            }
            catch (Exception)
            {
                // On a read failure the file is left untouched.
                return false;
            }

            ////Replace licenses in .licx file
            try
            {
                string content = string.Empty;
                // An empty result returns before writing, so the file keeps whatever it held.
                if (TotalLicenses.Count() == 0)
                    return true;

                foreach (string l in TotalLicenses)
                {
                    // Entries are joined with Environment.NewLine, with no trailing newline.
                    content += string.IsNullOrEmpty(content) ? l : Environment.NewLine + l;
                }
                File.WriteAllText(licxFile, content, Encoding.UTF8);
            }
            catch (Exception)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Runs the same deduplicate-and-shorten pass as UpdateLicenses, but only over the file's
        /// own lines, and then rewrites the file.
        /// </summary>
        internal static bool TrimLicenses(string licxFile)
        {
            List<string> TotalLicenses = new List<string>();
            ////Read licx to check the licenses of custom types
            try
            {
                using (StreamReader licContent = new StreamReader(licxFile))
                {
                    while (!licContent.EndOfStream)
                    {
                        string linecontent = licContent.ReadLine();
                        if (string.IsNullOrEmpty(linecontent))
                            continue;

                        if (linecontent.StartsWith("C1.", StringComparison.OrdinalIgnoreCase))
                        {
                            ////Means it is grapecity license.Check if present in list.
                            if (TotalLicenses.Contains(linecontent))
                            {
                                continue;
                            }

                            ////This is for 1.5 version of .licx files
                            string[] splits = linecontent.Split(',');
                            string newLicense = linecontent;
                            if (splits.Length > 2)
                            {
                                newLicense = string.Format("{0}, {1}", splits[0].Trim(), splits[1].Trim());
                                if (TotalLicenses.Contains(newLicense))
                                    continue;


                            }
                            TotalLicenses.Add(newLicense);
                            continue;
                        }
                        else
                        {
                            TotalLicenses.Add(linecontent);
                        }
                    }


                }
                TotalLicenses.Sort();
            }
            catch
            {
                return false;
            }

            ////Replace licenses in .licx file
            try
            {
                // Unlike UpdateLicenses, an empty list is still written, so a file holding only
                // blank lines ends up empty.
                string content = string.Empty;
                foreach (string l in TotalLicenses)
                {
                    content += string.IsNullOrEmpty(content) ? l : Environment.NewLine + l;
                }
                File.WriteAllText(licxFile, content, Encoding.UTF8);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps PackagesFolder if it already names an existing directory; otherwise it uses a
        /// "packages" directory beside the solution file if one exists, and leaves PackagesFolder
        /// unchanged if not. SolutionFileName must be a usable path, since exceptions are not
        /// caught here.
        /// </summary>
        internal static void PopulatePackagesFolder()
        {
            if (!string.IsNullOrEmpty(PackagesFolder) && Directory.Exists(PackagesFolder))
                return;
            var sol = new FileInfo(SolutionFileName).Directory.FullName;
            var packages = Path.Combine(sol, "packages");
            if (Directory.Exists(packages))
                PackagesFolder = packages;
        }

        /// <summary>
        /// Writes the bytes to outDir, or to the folder in the "temp" environment variable when
        /// outDir is empty, replacing any existing file, and returns the full path; any exception,
        /// such as an unset temp variable, yields null.
        /// </summary>
        internal static string XtractResourceToTemp(byte[] rsrce, string rsrcName, string outDir = "")
        {
            try
            {
                string temp = string.IsNullOrEmpty(outDir) ? Environment.GetEnvironmentVariable("temp") : outDir;
                string path = Path.Combine(temp, rsrcName);
                if (File.Exists(path))
                    File.Delete(path);
                File.WriteAllBytes(path, rsrce);
                return path;
            }
            catch
            {

            }
            return null;
        }

        internal static string GetRelativePath(string path1, string path2)
        {
            try
            {
                // The result is relative to path1 as a file, so "C:\proj\app.sln" and
                // "C:\proj\lib\x.dll" give "lib\x.dll", while "C:\proj" without a trailing
                // separator gives "proj\lib\x.dll".
                Uri pathUri1 = new Uri(path1);
                Uri pathUri2 = new Uri(path2);

                // Gives path2 relative to path1, unescaped and with the system's separators. If
                // either path is not a valid absolute URI, path2 is returned unchanged.
                Uri relativeUri = pathUri1.MakeRelativeUri(pathUri2);
                return Uri.UnescapeDataString(relativeUri.OriginalString).Replace('/', Path.DirectorySeparatorChar);
            }
            catch
            {

            }
            return path2;
        }

        /// <summary>
        /// A missing file counts as read-only; false comes back only when the file exists and its
        /// read-only attribute is clear, and an error while reading the attribute also yields true.
        /// </summary>
        internal static bool CheckIfReadOnly(string fl)
        {
            if (!File.Exists(fl))
                return true;

            try
            {
                FileInfo f = new FileInfo(fl);
                if (!f.IsReadOnly)
                    return false;
            }
            catch
            {
                //Do nothing..
            }
            return true;
        }

        internal static bool CheckIfLicenseFileIsC1(string fl)
        {
            try
            {
                // An empty or unreadable file yields false; otherwise the first line that starts
                // with "c1." after lowercasing and trimming yields true.
                string cnt = File.ReadAllText(fl);
                if (string.IsNullOrEmpty(cnt))
                    return false;
                foreach (string l in File.ReadLines(fl, Encoding.UTF8))
                {
                    string line = l.ToLower().Trim();
                    if (line.StartsWith("c1."))
                        return true;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Does nothing when there are no log entries or no logger executable is registered;
        /// otherwise it starts that executable hidden and does not wait for it.
        /// </summary>
        internal static void UpdateUsageData()
        {
            try
            {
                if (Logs.Count == 0)
                    return;
                string logPath = "";
                if (!IsUsageDataUpdatable(out logPath))
                    return;

                using Process cmdProcess = new Process();
                ProcessStartInfo cmdStartInfo = new ProcessStartInfo();
                cmdStartInfo.CreateNoWindow = true;

                // Must be false for the EnvironmentVariables set on the next line to reach the
                // child process.
                cmdStartInfo.UseShellExecute = false;

                // The log list travels as encrypted JSON in an environment variable of the child
                // process, not on its command line; Logs is not cleared afterwards.
                cmdStartInfo.EnvironmentVariables["{3302A927-2C8C-40A7-9776-7F841290A8CE}"] = CryptOps.Encrypt(Newtonsoft.Json.JsonConvert.SerializeObject(Logs));
                cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                cmdStartInfo.FileName = logPath;
                cmdProcess.StartInfo = cmdStartInfo;

                cmdProcess.Start();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Succeeds only when the Logger value names a file that exists.
        /// </summary>
        internal static bool IsUsageDataUpdatable(out string logPath)
        {
            // Cleared first so every failure path leaves the caller with an empty path.
            logPath = "";
            try
            {
                using RegistryKey componentOne = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ComponentOne");
                if (componentOne == null)
                    return false;

                // The null-conditional call turns a missing Logger value into null instead of an
                // exception.
                string logger = componentOne.GetValue("Logger")?.ToString();
                if (logger == null)
                    return false;

                if (!File.Exists(logger))
                    return false;

                logPath = logger;
                return true;

            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Closes the licence dialog that holds the current page.
        /// </summary>
        internal static void ShutDownApp(System.Windows.Window window)
        {
            // A null window is ignored.
            window?.Close();
        }
    }
}
