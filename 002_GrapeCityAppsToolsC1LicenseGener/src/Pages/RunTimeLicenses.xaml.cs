/*
 * Shows one checked box per project and keeps each ProductInfo's ToGenerate in step with its box.
 * Generate checks the serial, then asks the service for a key for each chosen project and writes
 * it into that project. The result of each project is recorded in its Error and RunTimeKey.
 * Failures are collected, and after every project has been tried they are shown together in one
 * dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Pages
{
    /// <summary>
    /// Gets a runtime key from the licensing service for each chosen project and writes it into
    /// the project's GCDTLicenses.xml.
    /// </summary>
    public partial class RunTimeLicenses : Page
    {
        private readonly List<ProductInfo> _projects;

        public RunTimeLicenses(List<ProductInfo> projects)
        {
            InitializeComponent();
            // Null becomes an empty list, so the later loops and the Any check need no null test.
            _projects = projects ?? new List<ProductInfo>();
            foreach (ProductInfo project in _projects)
            {
                var box = new CheckBox
                {
                    Content = string.Format("{0} ({1})", project.AppName, string.Join(", ", project.References)),
                    ToolTip = project.ProjPath,
                    IsChecked = true,
                    Margin = new Thickness(2)
                };
                // The box is checked in its initializer, before the handlers are attached, so
                // Checked never fires for that first state; the flag has to be set here.
                project.ToGenerate = true;
                // The foreach variable is fresh on each iteration, so each handler changes its own
                // project.
                box.Checked += (s, e) => project.ToGenerate = true;
                box.Unchecked += (s, e) => project.ToGenerate = false;
                ProjectsPnl.Children.Add(box);
            }
            if (!_projects.Any())
                StatusTxtBlk.Text = "No project of this solution references a licensable product.";
        }

        private void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            string serial = txtSerial.Text.Trim();
            if (!Misc.CheckIfValidSerialNumber(serial))
            {
                StatusTxtBlk.Text = "The serial number is not valid.";
                return;
            }

            // Read once and sent with every project's request.
            int customerId = Misc.GetCustomerID();
            var errors = new List<string>();
            int written = 0;
            foreach (ProductInfo project in _projects.Where(p => p.ToGenerate))
            {
                string key, msg;
                project.Error = !ServiceInteractionOps.GetRunTimeLicenseKey(project.AppName, customerId, serial,
                    project.RefVersion, project.References.FirstOrDefault(), out key, out msg);
                if (project.Error)
                {
                    // On a non-zero code the service's message comes back in the key.
                    errors.Add(string.Format("{0}: {1}", project.AppName, string.IsNullOrEmpty(msg) ? key : msg));
                    continue;
                }
                project.RunTimeKey = key;
                // Error is replaced by the write's result, so a project can end with RunTimeKey
                // set and Error true.
                project.Error = !XmlOps.UpdateProjWithLicenseKey(project, key, serial, out msg);
                if (project.Error)
                    errors.Add(string.Format("{0}: {1}", project.AppName, msg));
                else
                    written++;
            }

            // Example: with three projects chosen, one key refused and one write failed, this
            // reports 1 project, and the dialog lists two lines.
            StatusTxtBlk.Text = string.Format("Runtime license written to {0} project(s).", written);
            if (errors.Any())
            {
                // ShowDialog blocks until the error window closes.
                Global.ErrorWindow = new Window { Content = new ErrorDisplayControl(string.Join("\n", errors)), Owner = Window.GetWindow(this), WindowStartupLocation = WindowStartupLocation.CenterOwner };
                Global.ErrorWindow.ShowDialog();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Misc.ShutDownApp(Window.GetWindow(this));
        }
    }
}
