using System;
using System.Collections.Generic;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    /// <summary>
    /// Operations on the open Visual Studio solution.
    /// </summary>
    internal static class VSOps
    {
        /// <summary>
        /// The projects loaded in the solution; unloaded projects and solution folders are left out.
        /// </summary>
        internal static IEnumerable<IVsProject> GetLoadedProjects(IVsSolution solution)
        {
            Guid any = Guid.Empty;
            IEnumHierarchies hierarchies;
            if (solution == null || solution.GetProjectEnum((uint)__VSENUMPROJFLAGS.EPF_LOADEDINSOLUTION, ref any, out hierarchies) != VSConstants.S_OK || hierarchies == null)
                yield break;

            IVsHierarchy[] next = new IVsHierarchy[1];
            uint fetched;
            while (hierarchies.Next(1, next, out fetched) == VSConstants.S_OK && fetched == 1)
            {
                IVsProject project = next[0] as IVsProject;
                if (project != null)
                    yield return project;
            }
        }
    }
}
