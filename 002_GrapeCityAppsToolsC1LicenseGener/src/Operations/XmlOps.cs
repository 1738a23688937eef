using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;

using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    /// <summary>
    /// Class that defines the various operations on Xml
    /// </summary>
    static class XmlOps
    {
        /// <summary>
        /// Updates the project with the license key by using the GCDTLicenses.xml 
        /// file in the root folder.
        /// Uses the serial number to figure out the product code.
        /// </summary>
        /// <param name="prdInfo">Product info</param>
        /// <param name="runTimeKey">Runtime key</param>
        /// <param name="serialNum">Serial number</param>
        /// <param name="errorMsg">Out param - if any error</param>
        /// <returns></returns>
        internal static bool UpdateProjWithLicenseKey(ProductInfo prdInfo, string runTimeKey, string serialNum, out string errorMsg)
        {
            // Stays empty on success; only the outer catch around the save and project steps fills
            // it.
            errorMsg = "";
            //extract the product code from serial number
            //1st 2 bytes is the product code -> 'Ev','Ed',etc
            string prdCode = "Ev";
            // A serial number shorter than two characters makes Substring throw, so the code keeps
            // "Ev".
            try { prdCode = serialNum.Substring(0, 2); }
            catch { }

            //path of file
            string savePath = Path.Combine(Path.GetDirectoryName(prdInfo.ProjPath), "GCDTLicenses.xml");

            // When the existing file cannot be parsed, this empty document is used and the file is
            // rebuilt from scratch.
            XDocument gcdtLicenses = new XDocument();
            bool fileAlreadyExists = false;
            //open the file if already exists
            if (File.Exists(savePath))
            {
                try
                {
                    // fileAlreadyExists is set only after a successful parse, so an unreadable
                    // file counts as a new one.
                    gcdtLicenses = XDocument.Parse(File.ReadAllText(savePath, Encoding.UTF8));
                    fileAlreadyExists = true;
                }
                catch { }
            }
            //form the root element
            XElement rootEl = !fileAlreadyExists ? new XElement("GCDTLicenses") : gcdtLicenses.Root;
            List<XElement> existingProdKeys = new List<XElement>();
            List<XElement> suiteKeys = new List<XElement>();
            List<XElement> enterpriseKeys = new List<XElement>();
            //read all the product nodes, except this product code and Suite and Enterprise
            //we've to preserve them
            if (fileAlreadyExists)
            {
                try
                {
                    // Holds every key except the current product, "SU" and "SE". The old entry for
                    // this product is dropped here so the new key takes its place.
                    foreach (XElement el in rootEl.Descendants("GCDTLicense").
                        Where(n => n.Attribute("Id").Value != prdCode && n.Attribute("Id").Value != "SU" && n.Attribute("Id").Value != "SE"))
                    {
                        existingProdKeys.Add(el);
                    }

                    // All "SU" entries are collected, but only the first is written back below, so
                    // duplicates collapse to one.
                    foreach (XElement el in rootEl.Descendants("GCDTLicense").Where(n => n.Attribute("Id").Value == "SU"))
                    {
                        suiteKeys.Add(el);
                    }

                    foreach (XElement el in rootEl.Descendants("GCDTLicense").Where(n => n.Attribute("Id").Value == "SE"))
                    {
                        enterpriseKeys.Add(el);
                    }
                }
                catch { }
            }

            //now form the license key element
            XElement LicenseKey = new XElement("GCDTLicense",
                new XAttribute("Id", prdCode));
            LicenseKey.Value = runTimeKey;

            // The kept elements are detached by Remove and then re-added in order. Suite comes
            // first, Enterprise second, then the current product, then the rest. When the current
            // product is "SU" or "SE", it takes its own slot and no duplicate of it is kept.
            if (fileAlreadyExists)
            {
                //wipe out all the license keys recorded
                rootEl.Elements().Remove();
                //based on product, reorder the tags:
                //So that VSIX pick the latest toolbar commands for menu etc.,

                //current product is SUITE - add it to the top
                if (prdCode == "SU")
                {
                    rootEl.Add(LicenseKey);
                    //followed by an Enterprise
                    if (enterpriseKeys.Any())
                        rootEl.Add(enterpriseKeys.FirstOrDefault());
                    //followed by rest
                    foreach (XElement el in existingProdKeys)
                        rootEl.Add(el);
                }

                //current product is Enterprise - rank it 2nd in tags
                if (prdCode == "SE")
                {
                    //preceded by Suite key if already exists
                    if (suiteKeys.Any())
                        rootEl.Add(suiteKeys.FirstOrDefault());

                    rootEl.Add(LicenseKey);

                    //followed by rest
                    foreach (XElement el in existingProdKeys)
                        rootEl.Add(el);
                }

                //neither SUITE nor ENTERPRISE: rank those two on top
                if (prdCode != "SU" && prdCode != "SE")
                {
                    //add suite and enterprise, if exists
                    if (suiteKeys.Any())
                        rootEl.Add(suiteKeys.FirstOrDefault());

                    if (enterpriseKeys.Any())
                        rootEl.Add(enterpriseKeys.FirstOrDefault());

                    rootEl.Add(LicenseKey);
                    //add the rest of the product keys
                    foreach (XElement el in existingProdKeys)
                        rootEl.Add(el);
                }
            }
            //new file: add the key under the root
            if (!fileAlreadyExists)
            {
                // Root is attached only for a new document, because an existing one already owns
                // its root.
                rootEl.Add(LicenseKey);
                gcdtLicenses.Add(rootEl);
            }

            // On a save failure the project is not touched and errorMsg carries the message.
            try
            {
                //save the file
                gcdtLicenses.Save(savePath);
                //remove and re-add the file to the solution
                //remove the file
                //removes only physically, but not from the project always
                try { prdInfo.Project.ProjectItems.Item("GCDTLicenses.xml").Remove(); }
                catch { }

                //add the file to project
                var projItem = prdInfo.Project.ProjectItems.AddFromFile(savePath);
                try
                {
                    // Value 3 is written to BuildAction; failures here and in saving the project
                    // are ignored.
                    projItem.Properties.Item("BuildAction").Value = 3;
                    prdInfo.Project.Save();
                }
                catch { }

                //JSON ops now
                try
                {
                    // Failures in the JSON step are ignored, so the method still returns true.
                    JsonOps.EmbedResourceInProjectJson(prdInfo);
                }
                catch { }
            }
            catch (Exception exc)
            {
                errorMsg = exc.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Written by CreateUIDDoc and required by ParseUID, so both sides must keep the same
        /// value.
        /// </summary>
        private const string TargetService = "USSG";
        /// <summary>
        /// Parses the UID generated by C1Tools
        /// </summary>
        /// <param name="xDocText">encrypted UID file contents</param>
        /// <param name="custID">out value - customer ID in CRM OR 0</param>
        /// <param name="custFname">First name</param>
        /// <param name="custLName">Last name</param>
        /// <param name="custCName">Company name</param>
        /// <returns>returns true, if parsing is success</returns>
        internal static bool ParseUID(string xDocText, out int custID, out string custFname, out string custLName, out string custCName)
        {
            //defaults
            custID = 0;
            custFname = string.Empty;
            custLName = string.Empty;
            custCName = string.Empty;

            // Default only; the value parsed from LastUpdateDate replaces it.
            DateTime validTill = System.DateTime.Now.AddDays(-365);

            string decryptedText;
            try
            {
                //first decrypt the text
                decryptedText = CryptOps.Decrypt(xDocText);
                XDocument xdoc = XDocument.Parse(decryptedText);

                //validate the propositions: Target service
                if (xdoc.Root.Attribute("TargetService").Value == null) return false;
                // A missing TargetService attribute throws on .Value and falls into the catch,
                // which returns false.
                if (xdoc.Root.Attribute("TargetService").Value != TargetService) return false;
                //Validate Customer ID and the time it was generated
                //primitive way, but works
                if (
                    !xdoc.Root.Descendants("Key").Where(n => n.Attribute("Name").Value == "CustomerID").Any()
                    ||
                    !xdoc.Root.Descendants("Key").Where(n => n.Attribute("Name").Value == "LastUpdateDate").Any()
                    ) return false;
                //get values now
                string strCustID = xdoc.Root.Descendants("Key").Where(n => n.Attribute("Name").Value == "CustomerID").
                       FirstOrDefault().Attribute("Value").Value;
                // Both keys were checked to exist above. A missing Value attribute still throws
                // into the catch.
                string strValidTill = xdoc.Root.Descendants("Key").Where(n => n.Attribute("Name").Value == "LastUpdateDate").
                    FirstOrDefault().Attribute("Value").Value;
                //parse
                if (!int.TryParse(strCustID, out custID) ||
                    !DateTime.TryParse(strValidTill, out validTill))
                    return false;

                //is the last updated more than 30 days?
                //then, UID file must be recreated
                if (DateTime.Now.AddDays(-30) > validTill) return false;

                //now get the customer fname, lname and compname
                custFname = xdoc.Root.Descendants("Key").Where(n => n.Attribute("Name").Value
                    == "CustomerFName").FirstOrDefault().Attribute("Value").Value;

                // If any name key is missing, the catch returns false even though custID was
                // already set.
                custLName = xdoc.Root.Descendants("Key").Where(n => n.Attribute("Name").Value
                    == "CustomerLName").FirstOrDefault().Attribute("Value").Value;


                custCName = xdoc.Root.Descendants("Key").Where(n => n.Attribute("Name").Value
                    == "CustomerCName").FirstOrDefault().Attribute("Value").Value;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// checks if a given project, if is silverlight or not
        /// </summary>
        /// <param name="prjFile">PROJECT file</param>
        /// <returns>true - yes, else false</returns>

        internal static bool CheckIfSilverLight(string prjFile)
        {
            if (!File.Exists(prjFile)) return false;

            try
            {
                XDocument prjDoc = XDocument.Parse(File.ReadAllText(prjFile, Encoding.UTF8));
                var ns = prjDoc.Root.GetDefaultNamespace();

                //open the root node, read the project type guids node
                XElement projTypesNode = prjDoc.Root.Descendants(ns + "ProjectTypeGuids").FirstOrDefault();
                if (projTypesNode == null) return false;

                // The match includes the trailing ';', so it fails when this GUID is the last or
                // only entry in the list.
                return projTypesNode.Value.ToUpper().Contains("{A1591282-1198-4647-A2B1-27E5FF5F6F3B};");
            }
            catch { }
            return false;
        }
        /// <summary>
        /// parses project info from project file
        /// </summary>
        /// <param name="prjFile"></param>
        /// <param name="projectID"></param>
        /// <param name="projectGuids"></param>
        internal static void GetProjectDetails(string prjFile, out string projectID, out string projectGuids)
        {
            projectID = projectGuids = "";

            if (!File.Exists(prjFile)) return;

            try
            {
                XDocument prjDoc = XDocument.Parse(File.ReadAllText(prjFile, Encoding.UTF8));
                var ns = prjDoc.Root.GetDefaultNamespace();
                // Each value is read separately, so a missing ProjectGuid still lets
                // ProjectTypeGuids be read.
                try { projectID = prjDoc.Root.Descendants(ns + "ProjectGuid").FirstOrDefault().Value; }
                catch { }

                try { projectGuids = prjDoc.Root.Descendants(ns + "ProjectTypeGuids").FirstOrDefault().Value; }
                catch { }

            }
            catch { }
        }


        #region UWP Ops

        //parses vsix manifest file
        internal static string GetVersionFromExtension(string flPath)
        {
            // Throws when the file or the Identity element is missing; the caller has to handle
            // it.
            XDocument vsixDoc = XDocument.Parse(File.ReadAllText(flPath, Encoding.UTF8));
            return vsixDoc.Root.Descendants(vsixDoc.Root.GetDefaultNamespace() + "Identity").FirstOrDefault().Attribute("Version").Value;
        }
        /// <summary>
        /// check if a given app is a xamarin main
        /// </summary>
        /// <param name="appXamlPath"></param>
        /// <returns></returns>
        internal static bool CheckIfXamarinMain(string appXamlPath)
        {
            // Parsing happens outside the try, so a missing or malformed App.xaml throws to the
            // caller.
            XDocument appXaml = XDocument.Parse(File.ReadAllText(appXamlPath, Encoding.UTF8));
            var ns = appXaml.Root.GetDefaultNamespace();
            try
            {
                // Only the default namespace declaration is compared, ignoring case.
                string xmlns = appXaml.Root.Attribute("xmlns")?.Value;
                if (xmlns != null)
                    return xmlns.ToLower() == "http://xamarin.com/schemas/2014/forms";
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Retrieves the app, main namespace
        /// For WPF projects - the assemblyName element is used
        /// For UWP and XAMARIN applications App.xaml or App.cs file is examined for the app class,
        /// else the root namespace value is used
        /// </summary>
        /// <param name="projPath"></param>
        /// <returns></returns>
        internal static string GetAppName(string projPath, bool isXuni)
        {
            //incase of UWP, the app class is read from App.xaml or App.cs
            if (isXuni)
            {
                //get the hosting folder of this UWP project:
                //this is the place that holds every artifact of this UWP project
                string rootPath = new DirectoryInfo(projPath).Parent.FullName;
                //get all the files in this path
                string[] allFiles = Directory.GetFiles(rootPath, "*.*", SearchOption.AllDirectories);
                // The file search ignores case and takes the first match anywhere under the folder
                // above the project path.
                string appXamlFile = null;
                //first fetch the APP.XAML file in this (sub) UWP project folder
                //search all subfolders as well as root folders
                //can search like - Directory.GetFiles(rootPath, "App.xaml"), but we need to ignore case
                //so using single star search
                appXamlFile = allFiles.Where(f => new FileInfo(f).Name.ToLower() == "app.xaml").FirstOrDefault();

                //if exists, read and get the app element
                if (appXamlFile != null)
                {
                    var appXaml = XDocument.Parse(File.ReadAllText(appXamlFile, Encoding.UTF8));
                    //we need to find the attribute that ends with class
                    string appNm = appXaml.Root.Attributes().Where(a => a.Name.ToString().ToLower().EndsWith("class")).FirstOrDefault()?.Value;
                    //for older apps, the app class is defined with - x:Name="whatever"
                    //in that case, the above search will return null - so skip and go to search APP.CS file instead

                    if (appNm != null) return appNm;
                }

                //for newer versions of UWP, App.xaml has x:name attribute removed, moved to App.cs file
                //so, look for csfiles and read all the files to ReGex out the namespace and app
                //so that we can primarily get two things - namespace and class name

                var appCSFile = allFiles.Where(f => new FileInfo(f).Name.ToLower() == "app.cs" || new FileInfo(f).Name.ToLower() == "app.vb").FirstOrDefault();

                if (appCSFile != null)
                {
                    try
                    {
                        string appCs = File.ReadAllText(appCSFile, Encoding.UTF8);
                        //now search namespace
                        if (Regex.IsMatch(appCs, _nmSpceReg))
                        {
                            // Only the first namespace and the first class declaration in the file
                            // are used. The lookbehind skips lines with a '/' before the keyword.
                            Match m1 = Regex.Matches(appCs, _nmSpceReg)[0];
                            //now search class
                            if (Regex.IsMatch(appCs, _clsReg))
                            {
                                Match m2 = Regex.Matches(appCs, _clsReg)[0];
                                // Produces text like "MyApp.App".
                                return string.Format("{0}.{1}", m1, m2);
                            }
                        }
                    }
                    catch { }
                }
            }

            //Now, load the project and read assemblyname or rootnamespace
            //Wpf - use assemblyname
            //UWP - use rootnamespace


            //first normal ops
            var devDoc = XDocument.Parse(File.ReadAllText(projPath, Encoding.UTF8));
            var ns = devDoc.Root.GetDefaultNamespace();

            string appName = "";
            try
            {
                // If the element is missing, the file name without extension is used instead.
                appName = !isXuni ? devDoc.Root.Descendants(ns + "AssemblyName").FirstOrDefault().Value :
                 devDoc.Root.Descendants(ns + "RootNamespace").FirstOrDefault().Value;
            }
            catch { appName = Path.GetFileNameWithoutExtension(projPath); }

            return appName;

        }

        internal static bool IsUWPAppContainerExe(string projPath)
        {
            //first normal ops
            var devDoc = XDocument.Parse(File.ReadAllText(projPath, Encoding.UTF8));
            var ns = devDoc.Root.GetDefaultNamespace();
            try
            {
                string val = devDoc.Root.Descendants(ns + "OutputType").FirstOrDefault().Value;
                // Any other OutputType, or none, returns false.
                return val == "AppContainerExe";
            }
            catch (Exception) { return false; }
        }
        #endregion

        internal static string CreateUIDDoc(List<XmlContainer> xContainers)
        {
            XDocument xDoc = new XDocument();
            XElement root = new XElement("UID");

            root.Add(new XAttribute("TargetService", TargetService));

            foreach (XmlContainer xContainer in xContainers)
            {
                XElement xKey = new XElement("Key", new XAttribute("Name", xContainer.Name),
                    new XAttribute("Value", xContainer.Val));
                root.Add(xKey);
            }

            xDoc.Add(root);
            // The output is the encrypted XML that ParseUID decrypts and checks.
            return CryptOps.Encrypt(xDoc.ToString());
        }

        /// <summary>
        /// The lookbehind is anchored at the start of a line (Multiline), so a keyword on a line
        /// with a '/' before it, such as a comment, is skipped.
        /// </summary>
        const string _nmSpceReg = @"(?m)(?<=^[^/\r\n]*\bnamespace\s)(?<namespace>\b\w*)";
        const string _clsReg = @"(?m)(?<=^[^/\r\n]*\bclass\s)(?<class>\b\w*)";
    }
}
