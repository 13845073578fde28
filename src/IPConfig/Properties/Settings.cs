/*
 * Holds the program's user-scoped settings as typed properties over the ApplicationSettingsBase
 * indexer, shared through one synchronized instance reached by Default. Each getter casts the
 * object the base class returns. When no value is stored, each default comes from a
 * DefaultSettingValue string converted to the property's type. Setters only change the in-memory
 * values; nothing reaches disk until Save, which first marks every value as changed so defaults
 * are written too.
 */
namespace IPConfig.Properties
{
    /// <summary>
    /// The user-scoped settings the program reads and writes; Save() keeps them for the next start.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so reads and writes through the indexer are serialized
        /// across threads; it is created once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            // Every caller gets the same object, so a value set anywhere is seen everywhere and is
            // written by any later Save call.
            get { return defaultInstance; }
        }

        /// <summary>
        /// Writes every setting, defaults included: Mono's settings file keeps a setting that was
        /// never assigned as an empty value, which would read back as "" or fail to convert.
        /// </summary>
        public override void Save()
        {
            // Reading PropertyValue returns the loaded value or, if none was loaded, the one built
            // from the DefaultSettingValue attribute.
            foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues)
            {
                // Assigning the value to itself marks it as changed, so the provider writes it
                // even when it still equals the default.
                value.PropertyValue = value.PropertyValue;
            }
            // Must run after the loop, because the loop is what marks the values that were never
            // explicitly set.
            base.Save();
        }

        /// <summary>
        /// The default is stored as the literal text "$MyDocs"; the getter returns whatever text is
        /// stored without expanding it.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("$MyDocs")]
        public string iPDatabaseFilePath
        {
            // Like every getter here, this casts the object the indexer returns; a stored value of
            // another type throws InvalidCastException at this point.
            get { return (string)this["iPDatabaseFilePath"]; }
            set { this["iPDatabaseFilePath"] = value; }
        }

        /// <summary>
        /// Defaults to the bare name ipconfig.xml, with no directory part.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("ipconfig.xml")]
        public string iPDatabaseFileName
        {
            get { return (string)this["iPDatabaseFileName"]; }
            set { this["iPDatabaseFileName"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string defaultInterface
        {
            get { return (string)this["defaultInterface"]; }
            set { this["defaultInterface"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool defaultInterfaceValid
        {
            get { return (bool)this["defaultInterfaceValid"]; }
            set { this["defaultInterfaceValid"] = value; }
        }

        /// <summary>
        /// The Color type converter turns the default text Black into the named color, and colors
        /// are stored in the same textual form.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("Black")]
        public global::System.Drawing.Color enabledInterfaceColor
        {
            get { return (global::System.Drawing.Color)this["enabledInterfaceColor"]; }
            set { this["enabledInterfaceColor"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("Gray")]
        public global::System.Drawing.Color disabledInterfaceColor
        {
            get { return (global::System.Drawing.Color)this["disabledInterfaceColor"]; }
            set { this["disabledInterfaceColor"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool onlyConnectedInterfaces
        {
            get { return (bool)this["onlyConnectedInterfaces"]; }
            set { this["onlyConnectedInterfaces"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool onlyDefaultInterface
        {
            get { return (bool)this["onlyDefaultInterface"]; }
            set { this["onlyDefaultInterface"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool expandConnectedNodes
        {
            // Defaults to True, unlike most of the boolean settings here, which default to False.
            get { return (bool)this["expandConnectedNodes"]; }
            set { this["expandConnectedNodes"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool showLocalRoutes
        {
            get { return (bool)this["showLocalRoutes"]; }
            set { this["showLocalRoutes"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool showCompactView
        {
            get { return (bool)this["showCompactView"]; }
            set { this["showCompactView"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool useIpPrefix
        {
            get { return (bool)this["useIpPrefix"]; }
            set { this["useIpPrefix"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool refreshTreeAfterReconfiguration
        {
            get { return (bool)this["refreshTreeAfterReconfiguration"]; }
            set { this["refreshTreeAfterReconfiguration"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool disableInformationMessages
        {
            get { return (bool)this["disableInformationMessages"]; }
            set { this["disableInformationMessages"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool disableAutoRefresh
        {
            get { return (bool)this["disableAutoRefresh"]; }
            set { this["disableAutoRefresh"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool hideImportMenuItem
        {
            get { return (bool)this["hideImportMenuItem"]; }
            set { this["hideImportMenuItem"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool minimizeIntoTNA
        {
            get { return (bool)this["minimizeIntoTNA"]; }
            set { this["minimizeIntoTNA"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool alwaysUseInterfaceSelector
        {
            get { return (bool)this["alwaysUseInterfaceSelector"]; }
            set { this["alwaysUseInterfaceSelector"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool enableLaunchInfo
        {
            get { return (bool)this["enableLaunchInfo"]; }
            set { this["enableLaunchInfo"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool enableLaunchConfig
        {
            get { return (bool)this["enableLaunchConfig"]; }
            set { this["enableLaunchConfig"] = value; }
        }

        /// <summary>
        /// Serialized as XML because the value is a flag combination; XmlSerializer writes flags as
        /// space-separated member names.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
        [global::System.Configuration.DefaultSettingValue("<Keys>I Control Alt</Keys>")]
        public global::System.Windows.Forms.Keys launchInfoKey
        {
            get { return (global::System.Windows.Forms.Keys)this["launchInfoKey"]; }
            set { this["launchInfoKey"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
        [global::System.Configuration.DefaultSettingValue("<Keys>C Control Alt</Keys>")]
        public global::System.Windows.Forms.Keys launchConfigKey
        {
            // The default is C with Control and Alt, so it differs from launchInfoKey only in the
            // key code.
            get { return (global::System.Windows.Forms.Keys)this["launchConfigKey"]; }
            set { this["launchConfigKey"] = value; }
        }

        /// <summary>
        /// The Size type converter turns the default "0, 0" into a width and height of 0, which
        /// equals Size.Empty.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Size Size
        {
            get { return (global::System.Drawing.Size)this["Size"]; }
            set { this["Size"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int WindowState
        {
            // Kept as a plain int rather than an enum, so the (int) unboxing works only while an
            // int is stored.
            get { return (int)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("316")]
        public int mainSplitterDistance
        {
            // The default 316 comes from DefaultSettingValue; the setting itself places no bounds
            // on the value.
            get { return (int)this["mainSplitterDistance"]; }
            set { this["mainSplitterDistance"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("403")]
        public int horizontalSplitter2Distance
        {
            get { return (int)this["horizontalSplitter2Distance"]; }
            set { this["horizontalSplitter2Distance"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("403")]
        public int horizontalSplitter3Distance
        {
            // Shares the default 403 with horizontalSplitter2Distance, but the two are stored and
            // changed independently.
            get { return (int)this["horizontalSplitter3Distance"]; }
            set { this["horizontalSplitter3Distance"] = value; }
        }
    }
}
