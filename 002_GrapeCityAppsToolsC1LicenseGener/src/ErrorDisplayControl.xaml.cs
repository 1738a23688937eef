/*
 * Shows an error message inside a WPF host window. The constructor that takes a message stores it
 * and waits for Loaded, then makes the window a fixed 550 by 620 borderless frame that cannot be
 * resized and fills the text block. The close button closes that window and clears
 * Global.ErrorWindow.
 */
using EnvDTE;
using EnvDTE80;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;
using System.Windows;
using System.Windows.Controls;
using Window = System.Windows.Window;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator
{
    /// <summary>
    /// Interaction logic for ErrorDisplayControl.xaml
    /// </summary>
    public partial class ErrorDisplayControl : UserControl
    {
        private string _errMsg = "";
        public ErrorDisplayControl()
        {
            InitializeComponent();
        }
        public ErrorDisplayControl(string errMsg)
        {
            InitializeComponent();
            _errMsg = errMsg;
            // Window.GetWindow needs the control to be placed in a window first, so sizing waits
            // for Loaded; the parameterless constructor never subscribes, so its text stays empty.
            Loaded += ErrorDisplayControl_Loaded;
        }
        private void ErrorDisplayControl_Loaded(object sender, RoutedEventArgs e)
        {
            var parentWindow = Window.GetWindow(this);
            parentWindow.ResizeMode = ResizeMode.NoResize;
            parentWindow.WindowStyle = WindowStyle.None;
            parentWindow.Height = 620;
            parentWindow.Width = 550;
            errorAddInTxtBlk.Text = _errMsg;
        }

        private void btclose_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
            // Resetting the shared reference to null records that no error window is open any
            // more.
            Global.ErrorWindow = null;
        }
    }
}
