using Windows.UI.Xaml;

namespace UwpCsNs
{
    sealed partial class MainApp : Application
    {
    }
}
