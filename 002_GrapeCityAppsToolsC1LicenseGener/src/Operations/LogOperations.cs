/*
 * Builds, in the shared GlobalVariables.Logs list, one JSON record per C1 assembly reference found
 * in each project of the open solution. Log loops forever, waking every minute to walk the loaded
 * projects through their DTE automation objects, so it must run on its own thread. Records are
 * never removed, and a name already logged for a project is skipped on later passes.
 */
using System;
using System.Linq;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using VSLangProj;
using EnvDTE;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.IO;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;
using Thread = System.Threading.Thread;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    static class LogOperations
    {

        #region internal methods

        /// <summary>
        /// Never returns. Each pass is followed by a 60-second wait, and a pass that finds no
        /// solution or no loaded projects just waits and retries.
        /// </summary>
        internal static void Log()
        {
            while (true)
            {

                if (GlobalVariables.Solution == null)
                {
                    Thread.Sleep(60000);
                    continue;
                }
                List<IVsProject> loadedProjs = VSOps.GetLoadedProjects(GlobalVariables.Solution)?.ToList();
                if (loadedProjs == null || loadedProjs.Count == 0)
                {
                    Thread.Sleep(60000);
                    continue;
                }
                foreach (IVsProject nxtProj in loadedProjs)
                {
                    IVsHierarchy hierarchy = (IVsHierarchy)nxtProj;
                    {

                        // The root item's ExtObject is the DTE Project; projects that don't yield
                        // one are skipped just below.
                        hierarchy.GetProperty((uint)VSConstants.VSITEMID.Root, (int)__VSHPROPID.VSHPROPID_ExtObject, out var selectedObject);

                        Project project = selectedObject as Project;
                        string projectId = "";
                        string projectType = "";
                        if (project == null)
                            continue;

                        // The project id and type are read from the project file and stored in
                        // every record for this project.
                        XmlOps.GetProjectDetails(project.FullName, out projectId, out projectType);

                        try
                        {

                            // If the project's Object is not a VSProject, vsProject is null and
                            // the next access throws, so the outer catch skips that whole project.
                            VSProject vsProject = project.Object as VSProject;
                            VSLangProj.References references = vsProject.References;

                            

                            if (references != null)
                            {


                                // Each reference has its own try block, so one failing reference
                                // does not stop the rest.
                                foreach (Reference reference in references)
                                {
                                    try
                                    {
                                        // The match ignores letter case, so "C1.Win" and "c1.win"
                                        // both count.
                                        if (reference.Name.ToLower().StartsWith("c1"))
                                        {
                                            // The duplicate check uses the reference name plus the
                                            // project id, so the same assembly is logged once per
                                            // project across all passes.
                                            if (GlobalVariables.Logs.Where(l => l.Value<JToken>("Name").ToString() == reference.Name && l.Value<JToken>("Project").ToString() == projectId).Any())
                                                continue;

                                            JObject log = new JObject();
                                            log.Add("Project", projectId);
                                            log.Add("ProjectType", projectType);
                                            log.Add("Type", "Control");
                                            log.Add("Name", reference.Name);

                                            // Xamarin references take their version from files on
                                            // disk rather than from reference.Version; any failure
                                            // there records "Unknown".
                                            if (reference.Name.ToLower().StartsWith("c1.xamarin"))
                                            {
                                                try
                                                {
                                                    string refPath = reference.Path;
                                                    FileAttributes attr = File.GetAttributes(refPath);

                                                    //detect whether its a directory or file
                                                    if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                                                    {
                                                        // A folder reference reads its version from an
                                                        // extension.vsixmanifest directly in that folder;
                                                        // subfolders are not searched.
                                                        string extVsixManfPath = Directory.GetFiles(refPath, "extension.vsixmanifest", SearchOption.TopDirectoryOnly)?.FirstOrDefault();
                                                        log.Add("Value", XmlOps.GetVersionFromExtension(extVsixManfPath));
                                                    }
                                                    else
                                                    {
                                                        log.Add("Value", FileVersionInfo.GetVersionInfo(refPath).FileVersion.Split('.')[2]);
                                                    }

                                                }
                                                catch
                                                {
                                                    log.Add("Value", "Unknown");
                                                }
                                            }
                                            else
                                            {
                                                log.Add("Value", reference.Version);
                                            }

                                            // Logs is shared global state, and the record is added
                                            // only after its Value has been set.
                                            GlobalVariables.Logs.Add(log);
                                        }

                                    }
                                    catch { }
                                }
                            }

                        }
                        catch
                        {

                        }

                    }
                }

                Thread.Sleep(60000);
            }
        }




        #endregion



    }
}
