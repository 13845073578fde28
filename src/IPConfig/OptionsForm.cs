/*
 * Lets the user edit the application settings in a dialog. LoadOptions copies Settings.Default
 * into an AppSettings snapshot and into the controls. ReadControls gathers the controls back into
 * an AppSettings, which ConfigChanged compares with the snapshot and buttonOK_Click writes into
 * Settings.Default. Each hotkey is stored as one Keys value but edited as a modifier picked from a
 * fixed list plus a key name typed as text, so LoadOptions splits it and ToHotkey joins it again.
 * The browse, interface and color buttons change only the controls, so nothing reaches the
 * settings until OK.
 */
namespace IPConfig
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Properties;

    /// <summary>
    /// Edits the settings. LoadOptions takes a snapshot; OK writes the controls back to the
    /// settings, and ConfigChanged tells whether they differ from the snapshot.
    /// </summary>
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// Boxed Keys values offered by both modifier lists, which show each one by its enum text.
        /// ReadControls casts the selected object back to Keys.
        /// </summary>
        private static readonly object[] hotkeyModifiers = new object[]
        {
            Keys.Control | Keys.Alt, Keys.Control | Keys.Shift, Keys.Alt | Keys.Shift, Keys.Control | Keys.Alt | Keys.Shift, Keys.Control, Keys.Alt
        };

        /// <summary>
        /// Tree whose first root node is handed to the interface selector; the form only reads it.
        /// </summary>
        private readonly TreeView myInterfaceTree;
        /// <summary>
        /// Snapshot filled by LoadOptions and used by ReadControls as its starting point.
        /// </summary>
        private AppSettings myLoadedSettings;

        public OptionsForm(TreeView interfaceTree)
        {
            InitializeComponent();
            myInterfaceTree = interfaceTree;
            // The same modifier objects go into both lists, so LoadOptions can select an entry by
            // value.
            comboBoxLaunchInfoModifier.Items.AddRange(hotkeyModifiers);
            comboBoxLaunchConfigModifier.Items.AddRange(hotkeyModifiers);
            // The hints of ToolTips.myOptionsToolTip, in the order of the controls they describe.
            Control[] hinted = new Control[]
            {
                textBoxDatabaseFileName, buttonBrowseFile, textBoxDatabaseFilePath, buttonBrowseFolder,
                textBoxDefaultInterface, buttonSelectInterface, buttonDisabledColor, buttonEnabledColor,
                checkBoxExpandConnectedNodes, checkBoxOnlyConnectedInterfaces, checkBoxOnlyDefaultInterface,
                checkBoxRefreshTreeAfterReconfiguration, checkBoxDisableInformationMessages, checkBoxDisableAutoRefresh,
                checkBoxHideImportMenuItem, checkBoxMinimizeIntoTNA, checkBoxShowLocalRoutes, checkBoxShowCompactView,
                checkBoxAlwaysUseInterfaceSelector, checkBoxUseIpPrefix
            };
            // Hint i goes to hinted[i], so the two orders must stay aligned and the hint table
            // needs at least 20 entries. A control added to the array needs its hint at the same
            // position.
            for (int i = 0; i < hinted.Length; i++)
            {
                toolTip.SetToolTip(hinted[i], ToolTips.myOptionsToolTip[i]);
            }
        }

        public bool ConfigChanged
        {
            // Compares the controls with the snapshot through AppSettings.Equals, so LoadOptions
            // must have run first.
            get { return !ReadControls().Equals(myLoadedSettings); }
        }

        /// <summary>
        /// Copies the settings into a snapshot and into the controls.
        /// </summary>
        public void LoadOptions()
        {
            Settings settings = Settings.Default;
            AppSettings options = new AppSettings();
            options.IPDatabaseFileName = settings.iPDatabaseFileName;
            options.IPDatabaseFilePath = settings.iPDatabaseFilePath;
            options.DefaultInterfaceName = settings.defaultInterface;
            options.DefaultInterfaceValid = settings.defaultInterfaceValid;
            options.DisabledInterfaceTextColor = settings.disabledInterfaceColor;
            options.EnabledInterfaceTextColor = settings.enabledInterfaceColor;
            options.ExpandConnectedNodes = settings.expandConnectedNodes;
            options.ShowOnlyConnectedInterfaces = settings.onlyConnectedInterfaces;
            options.ShowOnlyDefaultInterface = settings.onlyDefaultInterface;
            options.RefreshTreeAfterReconfiguration = settings.refreshTreeAfterReconfiguration;
            options.DisableInformationMessages = settings.disableInformationMessages;
            options.DisableAutoRefresh = settings.disableAutoRefresh;
            options.HideImportMenuItem = settings.hideImportMenuItem;
            options.MinimizeIntoTNA = settings.minimizeIntoTNA;
            options.ShowOnlyLocalRoutes = settings.showLocalRoutes;
            options.ShowCompactView = settings.showCompactView;
            options.AlwaysUseInterfaceSelector = settings.alwaysUseInterfaceSelector;
            options.UseIpPrefix = settings.useIpPrefix;
            options.EnableLaunchInfoHotkey = settings.enableLaunchInfo;
            options.LaunchInfoHotkeyModifier = settings.launchInfoKey & Keys.Modifiers;
            options.LaunchInfoHotkey = (settings.launchInfoKey & Keys.KeyCode).ToString();
            options.EnableLaunchConfigHotkey = settings.enableLaunchConfig;
            options.LaunchConfigHotkeyModifier = settings.launchConfigKey & Keys.Modifiers;
            options.LaunchConfigHotkey = (settings.launchConfigKey & Keys.KeyCode).ToString();
            // The snapshot is stored before the controls are filled, and ConfigChanged later
            // compares ReadControls against it.
            myLoadedSettings = options;

            textBoxDatabaseFileName.Text = options.IPDatabaseFileName;
            textBoxDatabaseFilePath.Text = options.IPDatabaseFilePath;
            textBoxDefaultInterface.Text = options.DefaultInterfaceName;
            buttonDisabledColor.ForeColor = options.DisabledInterfaceTextColor;
            buttonEnabledColor.ForeColor = options.EnabledInterfaceTextColor;
            checkBoxExpandConnectedNodes.Checked = options.ExpandConnectedNodes;
            checkBoxOnlyConnectedInterfaces.Checked = options.ShowOnlyConnectedInterfaces;
            checkBoxOnlyDefaultInterface.Checked = options.ShowOnlyDefaultInterface;
            checkBoxRefreshTreeAfterReconfiguration.Checked = options.RefreshTreeAfterReconfiguration;
            checkBoxDisableInformationMessages.Checked = options.DisableInformationMessages;
            checkBoxDisableAutoRefresh.Checked = options.DisableAutoRefresh;
            checkBoxHideImportMenuItem.Checked = options.HideImportMenuItem;
            checkBoxMinimizeIntoTNA.Checked = options.MinimizeIntoTNA;
            checkBoxShowLocalRoutes.Checked = options.ShowOnlyLocalRoutes;
            checkBoxShowCompactView.Checked = options.ShowCompactView;
            checkBoxAlwaysUseInterfaceSelector.Checked = options.AlwaysUseInterfaceSelector;
            checkBoxUseIpPrefix.Checked = options.UseIpPrefix;
            checkBoxLaunchInfo.Checked = options.EnableLaunchInfoHotkey;
            // Selects the list entry equal to the stored modifier; the list holds only the six
            // combinations in hotkeyModifiers.
            comboBoxLaunchInfoModifier.SelectedItem = options.LaunchInfoHotkeyModifier;
            textBoxLaunchInfoKey.Text = options.LaunchInfoHotkey;
            checkBoxLaunchConfig.Checked = options.EnableLaunchConfigHotkey;
            comboBoxLaunchConfigModifier.SelectedItem = options.LaunchConfigHotkeyModifier;
            textBoxLaunchConfigKey.Text = options.LaunchConfigHotkey;
        }

        /// <summary>
        /// The options as the controls show them.
        /// </summary>
        private AppSettings ReadControls()
        {
            // Starts from the snapshot, so fields that no control edits, such as
            // DefaultInterfaceValid, keep the values LoadOptions read and never count as a change.
            AppSettings options = myLoadedSettings;
            options.IPDatabaseFileName = textBoxDatabaseFileName.Text;
            options.IPDatabaseFilePath = textBoxDatabaseFilePath.Text;
            options.DefaultInterfaceName = textBoxDefaultInterface.Text;
            options.DisabledInterfaceTextColor = buttonDisabledColor.ForeColor;
            options.EnabledInterfaceTextColor = buttonEnabledColor.ForeColor;
            options.ExpandConnectedNodes = checkBoxExpandConnectedNodes.Checked;
            options.ShowOnlyConnectedInterfaces = checkBoxOnlyConnectedInterfaces.Checked;
            options.ShowOnlyDefaultInterface = checkBoxOnlyDefaultInterface.Checked;
            options.RefreshTreeAfterReconfiguration = checkBoxRefreshTreeAfterReconfiguration.Checked;
            options.DisableInformationMessages = checkBoxDisableInformationMessages.Checked;
            options.DisableAutoRefresh = checkBoxDisableAutoRefresh.Checked;
            options.HideImportMenuItem = checkBoxHideImportMenuItem.Checked;
            options.MinimizeIntoTNA = checkBoxMinimizeIntoTNA.Checked;
            options.ShowOnlyLocalRoutes = checkBoxShowLocalRoutes.Checked;
            options.ShowCompactView = checkBoxShowCompactView.Checked;
            options.AlwaysUseInterfaceSelector = checkBoxAlwaysUseInterfaceSelector.Checked;
            options.UseIpPrefix = checkBoxUseIpPrefix.Checked;
            options.EnableLaunchInfoHotkey = checkBoxLaunchInfo.Checked;
            // An empty selection reads as Keys.None; otherwise the boxed Keys from hotkeyModifiers
            // is unboxed.
            options.LaunchInfoHotkeyModifier = comboBoxLaunchInfoModifier.SelectedItem == null ? Keys.None : (Keys)comboBoxLaunchInfoModifier.SelectedItem;
            // The key stays as raw text here; ToHotkey parses it only when OK is clicked.
            options.LaunchInfoHotkey = textBoxLaunchInfoKey.Text;
            options.EnableLaunchConfigHotkey = checkBoxLaunchConfig.Checked;
            options.LaunchConfigHotkeyModifier = comboBoxLaunchConfigModifier.SelectedItem == null ? Keys.None : (Keys)comboBoxLaunchConfigModifier.SelectedItem;
            options.LaunchConfigHotkey = textBoxLaunchConfigKey.Text;
            return options;
        }

        /// <summary>
        /// Joins a modifier and a typed key name into one hotkey. The name is parsed
        /// case-insensitively, so "f5" with Control gives Control | F5. The KeyCode mask drops any
        /// modifier bits in the parsed value, so "Shift" adds nothing. Text that does not parse,
        /// such as an empty box, leaves just the modifier, and "None" parses to zero with the same
        /// result.
        /// </summary>
        private static Keys ToHotkey(Keys modifier, string key)
        {
            Keys keyCode;
            return Enum.TryParse(key, true, out keyCode) ? modifier | (keyCode & Keys.KeyCode) : modifier;
        }

        /// <summary>
        /// Runs before the dialog closes with OK, since buttonOK carries DialogResult.OK. It sets
        /// each edited property of Settings.Default.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            AppSettings options = ReadControls();
            Settings settings = Settings.Default;
            settings.iPDatabaseFileName = options.IPDatabaseFileName;
            settings.iPDatabaseFilePath = options.IPDatabaseFilePath;
            settings.defaultInterface = options.DefaultInterfaceName;
            settings.disabledInterfaceColor = options.DisabledInterfaceTextColor;
            settings.enabledInterfaceColor = options.EnabledInterfaceTextColor;
            settings.expandConnectedNodes = options.ExpandConnectedNodes;
            settings.onlyConnectedInterfaces = options.ShowOnlyConnectedInterfaces;
            settings.onlyDefaultInterface = options.ShowOnlyDefaultInterface;
            settings.refreshTreeAfterReconfiguration = options.RefreshTreeAfterReconfiguration;
            settings.disableInformationMessages = options.DisableInformationMessages;
            settings.disableAutoRefresh = options.DisableAutoRefresh;
            settings.hideImportMenuItem = options.HideImportMenuItem;
            settings.minimizeIntoTNA = options.MinimizeIntoTNA;
            settings.showLocalRoutes = options.ShowOnlyLocalRoutes;
            settings.showCompactView = options.ShowCompactView;
            settings.alwaysUseInterfaceSelector = options.AlwaysUseInterfaceSelector;
            settings.useIpPrefix = options.UseIpPrefix;
            settings.enableLaunchInfo = options.EnableLaunchInfoHotkey;
            // Rejoins the modifier and the typed key into the single stored Keys value that
            // LoadOptions splits again.
            settings.launchInfoKey = ToHotkey(options.LaunchInfoHotkeyModifier, options.LaunchInfoHotkey);
            settings.enableLaunchConfig = options.EnableLaunchConfigHotkey;
            settings.launchConfigKey = ToHotkey(options.LaunchConfigHotkeyModifier, options.LaunchConfigHotkey);
        }

        private void buttonBrowseFile_Click(object sender, EventArgs e)
        {
            // CheckFileExists is off, so a file that does not exist yet can be chosen. The dialog
            // opens on the current folder and name.
            OpenFileDialog dialog = new OpenFileDialog() { CheckFileExists = false, InitialDirectory = textBoxDatabaseFilePath.Text, FileName = textBoxDatabaseFileName.Text };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen full path is split back into the separate name and folder fields.
                textBoxDatabaseFileName.Text = Path.GetFileName(dialog.FileName);
                textBoxDatabaseFilePath.Text = Path.GetDirectoryName(dialog.FileName);
            }
        }

        private void buttonBrowseFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog() { SelectedPath = textBoxDatabaseFilePath.Text };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxDatabaseFilePath.Text = dialog.SelectedPath;
            }
        }

        private void buttonSelectInterface_Click(object sender, EventArgs e)
        {
            // Needs the tree to have at least one root node, since only the first is passed.
            InterfaceSelectorForm selector = new InterfaceSelectorForm(myInterfaceTree.Nodes[0], false, true);
            if (selector.ShowDialog() == DialogResult.OK)
            {
                // Only the text box changes; the setting is written on OK.
                textBoxDefaultInterface.Text = selector.selectedName;
            }
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            // Shared by both color buttons, with sender telling which one. The button's ForeColor
            // holds the chosen color until ReadControls reads it.
            Button button = (Button)sender;
            ColorDialog dialog = new ColorDialog() { Color = button.ForeColor };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                button.ForeColor = dialog.Color;
            }
        }
    }
}
