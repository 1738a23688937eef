/*
 * Reads and edits project.json content with Json.NET. IsC1RefPresent decides whether a project
 * that emits an entry point references any product from a given list. It scans the top-level
 * dependencies first and then each framework's dependencies, using GetRefs, which reports the
 * first matching package and one segment of its version. EmbedResourceInProjectJson rewrites the
 * project's project.json on disk so that GCDTLicenses.xml, which sits beside the project file, is
 * listed under buildOptions.embed.
 */
using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    static class JsonOps
    {
        #region private methods

        /// <summary>
        /// Scans one dependencies object and stops at the first property whose name, with any ".ja"
        /// suffix removed and then lowercased, is in c1Licensableproducts. That list must therefore
        /// hold lowercase names, and at most one product is reported per call. Returns true only
        /// when a match was found.
        /// </summary>
        private static bool GetRefs(string dependencyJson, List<string> c1Licensableproducts, out List<string> referedC1Prods, out string refVersion)
        {

            referedC1Prods = new List<string>();
            refVersion = String.Empty;

            JObject dependencyObj = JObject.Parse(dependencyJson);
            foreach (JProperty nxtProp in dependencyObj.Properties())
            {
                if (nxtProp == null)
                {
                    continue;
                }

                // For example, "C1.Foo.ja" becomes "C1.Foo"; the name keeps its original case when
                // added to the output list.
                string nxtPropName = nxtProp.Name.EndsWith(".ja") ? nxtProp.Name.Substring(0, nxtProp.Name.Length - ".ja".Length) : nxtProp.Name;


                if (!c1Licensableproducts.Contains(nxtPropName.ToLower()))
                {
                    continue;
                }
                referedC1Prods.Add(nxtPropName);
                // Takes the third dot-separated part of the value, so "1.2.345" gives "345". A
                // value with fewer than three parts throws, the exception is swallowed, and
                // refVersion stays empty while the product still counts as found.
                try 
                { 
                    refVersion = nxtProp.Value.ToString().Split('.')[2]; 
                } 
                catch 
                { }
                break;
            }

            if (referedC1Prods.Any())
                return true;
            else
                return false;

        }


        #endregion


        #region internal methods

        /// <summary>
        /// Returns false early when buildOptions is missing, when emitEntryPoint is missing or
        /// equals "false" in any letter case, or when neither dependencies nor frameworks exists.
        /// Otherwise it returns true only when some matching product was found.
        /// </summary>
        internal static bool IsC1RefPresent(string projectJson, List<string> c1Licensableproducts, out List<string> referedC1Prods, out string refVersion)
        {
            referedC1Prods = new List<string>();
            refVersion = String.Empty;

            JObject projDetails = JObject.Parse(projectJson);

            JToken buildOptionsObj = projDetails["buildOptions"];
            if (buildOptionsObj == null)
                return false;
            JObject buildOpProps = JObject.Parse(buildOptionsObj.ToString());

            JToken emitEntryPointProp = buildOpProps["emitEntryPoint"];
            if (emitEntryPointProp == null || emitEntryPointProp.ToString().ToLower() == "false")
                return false;

            JObject dependencyObj = projDetails["dependencies"] != null ? JObject.Parse(projDetails["dependencies"].ToString()) : null;
            JObject frameworkObj = projDetails["frameworks"] != null ? JObject.Parse(projDetails["frameworks"].ToString()) : null;
            if (dependencyObj == null && frameworkObj == null)
                return false;

            bool isRefFound = false;
            List<string> depRefs = new List<string>();
            //Dependencies
            if (dependencyObj != null)
                isRefFound = GetRefs(dependencyObj.ToString(), c1Licensableproducts, out depRefs, out refVersion);
            // depRefs stays empty when there is no top-level dependencies object, so nothing is
            // added in that case.
            referedC1Prods.AddRange(depRefs);

            //Frameworks
            if (frameworkObj != null)
            {
                // Each property is a framework entry whose value may carry its own dependencies
                // object; frameworks without one are skipped.
                foreach (KeyValuePair<string, JToken> prop in frameworkObj)
                {
                    if (prop.Value["dependencies"] == null)
                        continue;
                    JToken fwDependObj = prop.Value["dependencies"];

                    List<string> fwRefs = new List<string>();
                    string fwVersion;
                    // The version of the last framework with a match wins; a framework without one
                    // keeps the version found so far. The same product can be added once per
                    // framework, so the list may hold duplicates.
                    if (GetRefs(fwDependObj.ToString(), c1Licensableproducts, out fwRefs, out fwVersion))
                    {
                        referedC1Prods.AddRange(fwRefs);
                        refVersion = fwVersion;
                    }
                }
            }

            return referedC1Prods.Any();

        }

        /// <summary>
        /// Reads project.json through the DTE project item and adds the license file path to
        /// buildOptions.embed unless it is already present. It then writes the file back and
        /// re-adds it to the project. Nothing is changed when buildOptions is absent.
        /// </summary>
        internal static void EmbedResourceInProjectJson(ProductInfo prdInfo)
        {
            EnvDTE.ProjectItem projItm = prdInfo.Project.ProjectItems.Item("project.json");
            string projJsonFilePath = projItm.Properties.Item("FullPath").Value.ToString();
            string projJson = File.ReadAllText(projJsonFilePath, Encoding.UTF8);

            JObject projObj = JObject.Parse(projJson);
            JToken buildOptionsObj = projObj["buildOptions"];
            if (buildOptionsObj == null)
                return;

            JObject buildOpProps = JObject.Parse(buildOptionsObj.ToString());
            JToken embedProp = buildOpProps["embed"];
            // The path is relative to project.json and points to GCDTLicenses.xml in the folder
            // that holds prdInfo.ProjPath.
            string lcFilePath = Misc.GetRelativePath(projJsonFilePath, Path.Combine(new FileInfo(prdInfo.ProjPath).DirectoryName, "GCDTLicenses.xml"));

            //update project.json to have the GCDTLicenses.xml as embedded resource
            if (embedProp == null)
            {
                // When there is no embed entry yet, the path is stored as a single string.
                buildOpProps.Add("embed", lcFilePath);
            }
            else
            {
                //embed is not null

                try
                {
                    //if embed is array of resources
                    JArray embedObj = (JArray)JsonConvert.DeserializeObject(embedProp.ToString());
                    // The path is added only when it is not already listed, so repeated calls
                    // don't duplicate it.
                    if (!embedObj.ToList().Contains(lcFilePath))
                    {
                        embedObj.Add(lcFilePath);
                        buildOpProps["embed"] = embedObj;
                    }
                }
                catch
                {
                    //if embed is single resource
                    try
                    {
                        // Reached when embed is not an array. A single entry becomes a two-element
                        // array with the old value first, unless that value already equals the
                        // path.
                        JArray embedObj = new JArray();
                        if (embedProp.ToString() != lcFilePath)
                        {
                            embedObj.Add(embedProp.ToString());
                            embedObj.Add(lcFilePath);
                            buildOpProps["embed"] = embedObj;
                        }
                    }
                    catch
                    { }
                }
            }

            // buildOpProps is a separately parsed copy, so it must be put back into projObj or the
            // edit would be lost.
            projObj["buildOptions"] = buildOpProps;
            // Serializing with indentation rewrites the whole file in Json.NET's layout, not its
            // previous formatting.
            string updatedProjectJson = JsonConvert.SerializeObject(projObj, Formatting.Indented);
            File.WriteAllText(projJsonFilePath, updatedProjectJson, Encoding.UTF8);

            prdInfo.Project.ProjectItems.AddFromFile(projJsonFilePath);
        }

        #endregion

    }
}
