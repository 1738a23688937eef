using Windows.UI.Xaml;

namespace UwpDocNs
{
    /// <summary>
    /// The application class.
    /// </summary>
    sealed partial class App : Application
    {
    }
}
