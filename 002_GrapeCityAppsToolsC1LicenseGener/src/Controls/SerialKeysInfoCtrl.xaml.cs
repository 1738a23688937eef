using System.Windows.Controls;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Controls
{
    /// <summary>
    /// One installed key on the InstalledKeys page: its product, key and validity.
    /// </summary>
    public partial class SerialKeysInfoCtrl : UserControl
    {
        public SerialKeysInfoCtrl(string product, string validDate, string key)
        {
            InitializeComponent();
            ProductTxtBlk.Text = product;
            KeyTxtBlk.Text = key;
            ValidTxtBlk.Text = validDate;
        }
    }
}
