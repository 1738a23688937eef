/*
 * Defines a Visual Studio tool window pane with a fixed GUID, whose caption is set on
 * construction.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator
{
    [Guid("11e80091-65fe-4066-a7ac-16c599ca85eb")]
    public class GeneratorWindow : ToolWindowPane
    {
        public GeneratorWindow()
            : base(null)
        {
            Caption = "GeneratorWindow";
        }
    }
}
