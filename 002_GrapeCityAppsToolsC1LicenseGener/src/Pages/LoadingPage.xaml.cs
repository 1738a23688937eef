using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using EnvDTE;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using VSLangProj;
using Window = System.Windows.Window;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Pages
{
    /// <summary>
    /// Gets the licensable products from the licensing service, collects the solution's projects
    /// that reference them into GlobalVariables.RTLProjects and moves on to TempPage.
    /// </summary>
    public partial class LoadingPage : Page
    {
        /// <param name="useProxy">whether the connection was found through the proxy page's
        /// settings; without it the service is called directly.</param>
        public LoadingPage(bool useProxy)
        {
            InitializeComponent();
            if (!useProxy)
                GlobalVariables.ProxyUrl = string.Empty;
            Loaded += LoadingPage_Loaded;
        }

        private void LoadingPage_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= LoadingPage_Loaded;
            // Lets the page show before the service and the solution are read.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(LoadProjects));
        }

        private void LoadProjects()
        {
            List<string> products;
            string serviceMsg, code;
            if (!ServiceInteractionOps.GetLicensableProducts(out products, out serviceMsg, out code))
            {
                ShowError(serviceMsg);
                Misc.ShutDownApp(Window.GetWindow(this));
                return;
            }
            GlobalVariables.RunTimeLicenseAbleProducts = products;

            GlobalVariables.RTLProjects = new List<ProductInfo>();
            foreach (IVsProject vsProject in VSOps.GetLoadedProjects(GlobalVariables.Solution))
            {
                object extObject;
                ((IVsHierarchy)vsProject).GetProperty((uint)VSConstants.VSITEMID.Root, (int)__VSHPROPID.VSHPROPID_ExtObject, out extObject);
                Project project = extObject as Project;
                if (project == null || string.IsNullOrEmpty(project.FullName))
                    continue;
                try
                {
                    ProductInfo info = GetProductInfo(project, products);
                    if (info != null)
                        GlobalVariables.RTLProjects.Add(info);
                }
                catch
                {
                    // A project whose files can't be read is left out of the list.
                }
            }

            Misc.PopulatePackagesFolder();
            NavigationService.Navigate(new TempPage());
        }

        /// <summary>
        /// The project's licensable references, from its references or else from its
        /// project.json; null when it has none.
        /// </summary>
        private static ProductInfo GetProductInfo(Project project, List<string> products)
        {
            List<string> refs = new List<string>();
            string refVersion = string.Empty;
            References references = (project.Object as VSProject)?.References;
            if (references != null)
            {
                foreach (Reference reference in references)
                {
                    if (!products.Contains(reference.Name.ToLower()))
                        continue;
                    refs.Add(reference.Name);
                    // The third part of the version, as project.json gives it: 4.1.20163.212 -> 20163.
                    string[] parts = (reference.Version ?? "").Split('.');
                    if (parts.Length > 2)
                        refVersion = parts[2];
                }
            }
            else
            {
                string projectJson = Path.Combine(Path.GetDirectoryName(project.FullName), "project.json");
                if (!File.Exists(projectJson) ||
                    !JsonOps.IsC1RefPresent(File.ReadAllText(projectJson, Encoding.UTF8), products, out refs, out refVersion))
                    return null;
            }
            if (!refs.Any())
                return null;

            bool isXuni = XmlOps.IsUWPAppContainerExe(project.FullName) ||
                refs.Any(r => r.ToLower().StartsWith("c1.xamarin"));
            return new ProductInfo
            {
                AppName = XmlOps.GetAppName(project.FullName, isXuni),
                ProjPath = project.FullName,
                Project = project,
                References = refs,
                RefVersion = refVersion
            };
        }

        private void ShowError(string message)
        {
            Global.ErrorWindow = new Window { Content = new ErrorDisplayControl(message), Owner = Window.GetWindow(this), WindowStartupLocation = WindowStartupLocation.CenterOwner };
            Global.ErrorWindow.ShowDialog();
        }
    }
}
