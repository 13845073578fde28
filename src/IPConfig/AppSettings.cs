/*
 * A mutable value type holding display colours, hotkey choices, the IP database file's name and
 * path, and on/off switches for the interface and route views; because it is a struct, each
 * assignment or by-value pass copies every field.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IPConfig {
  public struct AppSettings {
    public Color DisabledInterfaceTextColor;
    public Color EnabledInterfaceTextColor;
    /// <summary>
    /// Each hotkey is held in two parts: its modifiers as a Keys value here, and the key itself as
    /// text in the matching string field below.
    /// </summary>
    public Keys LaunchConfigHotkeyModifier;
    public Keys LaunchInfoHotkeyModifier;
    public string LaunchConfigHotkey;
    public string LaunchInfoHotkey;
    public string IPDatabaseFileName;
    public string IPDatabaseFilePath;
    public string DefaultInterfaceName;
    public bool DefaultInterfaceValid;
    public bool ShowOnlyConnectedInterfaces;
    public bool ShowOnlyDefaultInterface;
    public bool RefreshTreeAfterReconfiguration;
    public bool DisableInformationMessages;
    public bool DisableAutoRefresh;
    public bool HideImportMenuItem;
    public bool MinimizeIntoTNA;
    public bool ExpandConnectedNodes;
    public bool ShowOnlyLocalRoutes;
    public bool ShowCompactView;
    public bool AlwaysUseInterfaceSelector;
    public bool EnableLaunchConfigHotkey;
    public bool EnableLaunchInfoHotkey;
    public bool UseIpPrefix;
  }
}
