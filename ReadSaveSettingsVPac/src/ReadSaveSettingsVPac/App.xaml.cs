using System.Windows;

namespace ReadSaveSettingsVPac
{
    public partial class App : Application
    {
    }
}
