using System;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Newtonsoft.Json.Linq;
using Application = System.Windows.Application;
using Task = System.Threading.Tasks.Task;
using Threading = System.Threading;
using DteWindows = EnvDTE.Windows;
using Window = System.Windows.Window;

using System.Windows.Input;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator
{
    /// <summary>
    /// Command handler
    /// </summary>
    internal sealed class GeneratorWindowCommand
    {
        /// <summary>
        /// Command ID.
        /// </summary>
        public const int CommandId = 0x0100;

        /// <summary>
        /// Command menu group (command set GUID).
        /// </summary>
        public static readonly Guid CommandSet = new Guid("d8b1b6f0-ffb5-4957-a50a-5ef4ef2e7c83");

        /// <summary>
        /// VS Package that provides this command, not null.
        /// </summary>
        private readonly Package package;


        /// <summary>
        /// Initializes a new instance of the <see cref="GeneratorWindowCommand"/> class.
        /// Adds our command handlers for menu (commands must exist in the command table file)
        /// </summary>
        /// <param name="package">Owner package, not null.</param>
        private GeneratorWindowCommand(Package package)
        {
            // The package doubles as the service provider, so every later GetService call depends
            // on it.
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            this.package = package;

            OleMenuCommandService commandService = ServiceProvider.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            // Without the menu command service nothing is registered, and neither the solution
            // handle nor background logging is set up.
            if (commandService != null)
            {
                CommandID menuCommandID = new CommandID(CommandSet, CommandId);
                MenuCommand menuItem = new MenuCommand(this.ShowToolWindow, menuCommandID);
                commandService.AddCommand(menuItem);
                // Stored globally here so code running before the first click has a solution
                // handle; ShowToolWindow refreshes it.
                Variables.GlobalVariables.Solution = ServiceProvider.GetService(typeof(SVsSolution)) as IVsSolution;
                string logFilename = "";
                // Logging runs on its own thread so package load is not held up by it; the log
                // file name is not used here.
                if (Misc.IsUsageDataUpdatable(out logFilename)) new Threading.Thread(() => LogOperations.Log()).Start();
            }
        }

        /// <summary>
        /// Gets the instance of the command.
        /// </summary>
        public static GeneratorWindowCommand Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the service provider from the owner package.
        /// </summary>
        private System.IServiceProvider ServiceProvider
        {
            get
            {
                return package;
            }
        }

        /// <summary>
        /// Initializes the singleton instance of the command.
        /// </summary>
        /// <param name="package">Owner package, not null.</param>
        public static void Initialize(Package package)
        {
            // Each call replaces the singleton and registers the command again, so the package
            // should call this once.
            Instance = new GeneratorWindowCommand(package);
        }

        /// <summary>
        /// Shows the license manager dialog when the menu item is clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void ShowToolWindow(object sender, EventArgs e)
        {

            IVsSolution solution = ServiceProvider.GetService(typeof(SVsSolution)) as IVsSolution;
            IVsUIShell windowService = ServiceProvider.GetService(typeof(SVsUIShell)) as IVsUIShell;

            string solutionDir = "";
            string solutionFile = "";
            string solutionName = "";

            var res = solution.GetSolutionInfo(out solutionDir, out solutionFile, out solutionName);

            // With no solution open the file name is empty and the command does nothing.
            if (string.IsNullOrEmpty(solutionFile))
            {
                return;
            }

            // Disables modeless shell windows while the dialog is open; every path after this must
            // reach EnableModeless(1), or the shell stays disabled if ShowDialog throws.
            windowService.EnableModeless(0);

            // Set before constructing MainWindow, because its pages read these globals.
            Variables.GlobalVariables.SolutionFileName = solutionFile;
            Variables.GlobalVariables.Solution = solution;
          

            MainWindow mainWindow = new MainWindow();

            mainWindow.ShowDialog();

            windowService.EnableModeless(1);
        }


        /// <summary>
        /// Checks whether a project.json or gcdtlicenses.xml window is open
        /// </summary>
        /// <returns></returns>
        private bool CheckIfRelevantDocsAreOpen()
        {
            // Any failure reading the window list counts as no relevant document open.
            bool ret = false;
            try
            {                
                DTE2 dte2 = Package.GetGlobalService(typeof(SDTE)) as DTE2;
                DteWindows windows = dte2.Windows;
                // DTE collections are 1-based, hence starting at 1 and including Count.
                for (int i = 1; i <= windows.Count; i++)
                {
                    string tit = windows.Item(i).Caption;
                    // Captions are compared case-insensitively against the two file names.
                    if (tit.ToLower()=="project.json"|| tit.ToLower() == "gcdtlicenses.xml")
                    {
                        ret = true;
                        break;
                    }
                }

            }
            catch 
            {
            }


            return ret;

        }



        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button press starts a drag; DragMove needs the left button held down.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                Window w = (Window)sender;

                w.DragMove();
            }
        }
    }
}
