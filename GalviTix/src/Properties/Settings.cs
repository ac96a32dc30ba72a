namespace GalviTix.Properties
{
    using System.Configuration;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal sealed partial class Settings : ApplicationSettingsBase
    {
    }
}
