using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Win32;
using Task = System.Threading.Tasks.Task;
using Windows = EnvDTE.Windows;
namespace GrapeCity.Apps.Tools.C1LicenseGenerator
{
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [InstalledProductRegistration("#2110", "#2112", "1.0", IconResourceID = 2400)]
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [ProvideToolWindow(typeof(GeneratorWindow), MultiInstances = false)]
    [Guid(GeneratorWindowPackage.PackageGuidString)]
    [ProvideAutoLoadAttribute("{F1536EF8-92EC-443C-9ED7-FDADF150DA82}")]
    [ProvideBindingPath]
    public sealed class GeneratorWindowPackage : Package
    {
        /// <summary>
        /// GeneratorWindowPackage GUID string.
        /// </summary>
        public const string PackageGuidString = "c364dd89-8513-4839-ae6c-e5b5c29fd609";

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneratorWindowPackage"/> class.
        /// </summary>
        public GeneratorWindowPackage()
        {
           

        }

        #region Package Members

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
           

            // Registers the menu command before base initialization completes.
            GeneratorWindowCommand.Initialize(this);
            base.Initialize();
        }

        protected override int QueryClose(out bool pfCanClose)
        {
            string logFilename = "";
            // Runs when the shell asks whether the package may close; the usage update is
            // synchronous and delays shutdown while it runs.
            if (Misc.IsUsageDataUpdatable(out logFilename)) Misc.UpdateUsageData();

            // Closing is never vetoed, whatever the usage update does.
            pfCanClose=true;

            return VSConstants.S_OK;
        }


        #endregion
    }


}
