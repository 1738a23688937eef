// Stand-in for the WPFSpark control library (not served as a package): only the
// FluidProgressBar that TempPage.xaml shows while it moves on, here a plain
// indeterminate ProgressBar.
using System.Windows.Controls;

namespace WPFSpark
{
    /// <summary>
    /// A progress bar that runs for as long as it is shown.
    /// </summary>
    public class FluidProgressBar : ProgressBar
    {
        public FluidProgressBar()
        {
            IsIndeterminate = true;
            Height = 10;
        }
    }
}
