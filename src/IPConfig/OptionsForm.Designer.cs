namespace IPConfig
{
    public partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labelDatabaseFileName = new System.Windows.Forms.Label();
            this.textBoxDatabaseFileName = new System.Windows.Forms.TextBox();
            this.buttonBrowseFile = new System.Windows.Forms.Button();
            this.labelDatabaseFilePath = new System.Windows.Forms.Label();
            this.textBoxDatabaseFilePath = new System.Windows.Forms.TextBox();
            this.buttonBrowseFolder = new System.Windows.Forms.Button();
            this.labelDefaultInterface = new System.Windows.Forms.Label();
            this.textBoxDefaultInterface = new System.Windows.Forms.TextBox();
            this.buttonSelectInterface = new System.Windows.Forms.Button();
            this.buttonDisabledColor = new System.Windows.Forms.Button();
            this.buttonEnabledColor = new System.Windows.Forms.Button();
            this.checkBoxExpandConnectedNodes = new System.Windows.Forms.CheckBox();
            this.checkBoxOnlyConnectedInterfaces = new System.Windows.Forms.CheckBox();
            this.checkBoxOnlyDefaultInterface = new System.Windows.Forms.CheckBox();
            this.checkBoxRefreshTreeAfterReconfiguration = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableInformationMessages = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableAutoRefresh = new System.Windows.Forms.CheckBox();
            this.checkBoxHideImportMenuItem = new System.Windows.Forms.CheckBox();
            this.checkBoxMinimizeIntoTNA = new System.Windows.Forms.CheckBox();
            this.checkBoxShowLocalRoutes = new System.Windows.Forms.CheckBox();
            this.checkBoxShowCompactView = new System.Windows.Forms.CheckBox();
            this.checkBoxAlwaysUseInterfaceSelector = new System.Windows.Forms.CheckBox();
            this.checkBoxUseIpPrefix = new System.Windows.Forms.CheckBox();
            this.checkBoxLaunchInfo = new System.Windows.Forms.CheckBox();
            this.comboBoxLaunchInfoModifier = new System.Windows.Forms.ComboBox();
            this.textBoxLaunchInfoKey = new System.Windows.Forms.TextBox();
            this.checkBoxLaunchConfig = new System.Windows.Forms.CheckBox();
            this.comboBoxLaunchConfigModifier = new System.Windows.Forms.ComboBox();
            this.textBoxLaunchConfigKey = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDatabaseFileName
            // 
            this.labelDatabaseFileName.AutoSize = true;
            this.labelDatabaseFileName.Location = new System.Drawing.Point(12, 15);
            this.labelDatabaseFileName.Name = "labelDatabaseFileName";
            this.labelDatabaseFileName.Text = "IP database file name";
            // 
            // textBoxDatabaseFileName
            // 
            this.textBoxDatabaseFileName.Location = new System.Drawing.Point(160, 12);
            this.textBoxDatabaseFileName.Name = "textBoxDatabaseFileName";
            this.textBoxDatabaseFileName.Size = new System.Drawing.Size(280, 20);
            this.textBoxDatabaseFileName.TabIndex = 0;
            // 
            // buttonBrowseFile
            // 
            this.buttonBrowseFile.Location = new System.Drawing.Point(446, 11);
            this.buttonBrowseFile.Name = "buttonBrowseFile";
            this.buttonBrowseFile.Size = new System.Drawing.Size(28, 22);
            this.buttonBrowseFile.TabIndex = 1;
            this.buttonBrowseFile.Text = "...";
            this.buttonBrowseFile.Click += new System.EventHandler(this.buttonBrowseFile_Click);
            // 
            // labelDatabaseFilePath
            // 
            this.labelDatabaseFilePath.AutoSize = true;
            this.labelDatabaseFilePath.Location = new System.Drawing.Point(12, 43);
            this.labelDatabaseFilePath.Name = "labelDatabaseFilePath";
            this.labelDatabaseFilePath.Text = "IP database folder";
            // 
            // textBoxDatabaseFilePath
            // 
            this.textBoxDatabaseFilePath.Location = new System.Drawing.Point(160, 40);
            this.textBoxDatabaseFilePath.Name = "textBoxDatabaseFilePath";
            this.textBoxDatabaseFilePath.Size = new System.Drawing.Size(280, 20);
            this.textBoxDatabaseFilePath.TabIndex = 2;
            // 
            // buttonBrowseFolder
            // 
            this.buttonBrowseFolder.Location = new System.Drawing.Point(446, 39);
            this.buttonBrowseFolder.Name = "buttonBrowseFolder";
            this.buttonBrowseFolder.Size = new System.Drawing.Size(28, 22);
            this.buttonBrowseFolder.TabIndex = 3;
            this.buttonBrowseFolder.Text = "...";
            this.buttonBrowseFolder.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // labelDefaultInterface
            // 
            this.labelDefaultInterface.AutoSize = true;
            this.labelDefaultInterface.Location = new System.Drawing.Point(12, 71);
            this.labelDefaultInterface.Name = "labelDefaultInterface";
            this.labelDefaultInterface.Text = "Default interface";
            // 
            // textBoxDefaultInterface
            // 
            this.textBoxDefaultInterface.Location = new System.Drawing.Point(160, 68);
            this.textBoxDefaultInterface.Name = "textBoxDefaultInterface";
            this.textBoxDefaultInterface.ReadOnly = true;
            this.textBoxDefaultInterface.Size = new System.Drawing.Size(280, 20);
            this.textBoxDefaultInterface.TabIndex = 4;
            // 
            // buttonSelectInterface
            // 
            this.buttonSelectInterface.Location = new System.Drawing.Point(446, 67);
            this.buttonSelectInterface.Name = "buttonSelectInterface";
            this.buttonSelectInterface.Size = new System.Drawing.Size(28, 22);
            this.buttonSelectInterface.TabIndex = 5;
            this.buttonSelectInterface.Text = "...";
            this.buttonSelectInterface.Click += new System.EventHandler(this.buttonSelectInterface_Click);
            // 
            // buttonDisabledColor
            // 
            this.buttonDisabledColor.Location = new System.Drawing.Point(160, 96);
            this.buttonDisabledColor.Name = "buttonDisabledColor";
            this.buttonDisabledColor.Size = new System.Drawing.Size(137, 23);
            this.buttonDisabledColor.TabIndex = 6;
            this.buttonDisabledColor.Text = "Disabled interfaces";
            this.buttonDisabledColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonEnabledColor
            // 
            this.buttonEnabledColor.Location = new System.Drawing.Point(303, 96);
            this.buttonEnabledColor.Name = "buttonEnabledColor";
            this.buttonEnabledColor.Size = new System.Drawing.Size(137, 23);
            this.buttonEnabledColor.TabIndex = 7;
            this.buttonEnabledColor.Text = "Enabled interfaces";
            this.buttonEnabledColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // checkBoxExpandConnectedNodes
            // 
            this.checkBoxExpandConnectedNodes.AutoSize = true;
            this.checkBoxExpandConnectedNodes.Location = new System.Drawing.Point(15, 135);
            this.checkBoxExpandConnectedNodes.Name = "checkBoxExpandConnectedNodes";
            this.checkBoxExpandConnectedNodes.TabIndex = 8;
            this.checkBoxExpandConnectedNodes.Text = "Expand connected interface nodes";
            // 
            // checkBoxOnlyConnectedInterfaces
            // 
            this.checkBoxOnlyConnectedInterfaces.AutoSize = true;
            this.checkBoxOnlyConnectedInterfaces.Location = new System.Drawing.Point(15, 159);
            this.checkBoxOnlyConnectedInterfaces.Name = "checkBoxOnlyConnectedInterfaces";
            this.checkBoxOnlyConnectedInterfaces.TabIndex = 9;
            this.checkBoxOnlyConnectedInterfaces.Text = "Show only connected interfaces";
            // 
            // checkBoxOnlyDefaultInterface
            // 
            this.checkBoxOnlyDefaultInterface.AutoSize = true;
            this.checkBoxOnlyDefaultInterface.Location = new System.Drawing.Point(15, 183);
            this.checkBoxOnlyDefaultInterface.Name = "checkBoxOnlyDefaultInterface";
            this.checkBoxOnlyDefaultInterface.TabIndex = 10;
            this.checkBoxOnlyDefaultInterface.Text = "Show only default interface";
            // 
            // checkBoxRefreshTreeAfterReconfiguration
            // 
            this.checkBoxRefreshTreeAfterReconfiguration.AutoSize = true;
            this.checkBoxRefreshTreeAfterReconfiguration.Location = new System.Drawing.Point(15, 207);
            this.checkBoxRefreshTreeAfterReconfiguration.Name = "checkBoxRefreshTreeAfterReconfiguration";
            this.checkBoxRefreshTreeAfterReconfiguration.TabIndex = 11;
            this.checkBoxRefreshTreeAfterReconfiguration.Text = "Refresh interface tree after reconfiguration";
            // 
            // checkBoxDisableInformationMessages
            // 
            this.checkBoxDisableInformationMessages.AutoSize = true;
            this.checkBoxDisableInformationMessages.Location = new System.Drawing.Point(15, 231);
            this.checkBoxDisableInformationMessages.Name = "checkBoxDisableInformationMessages";
            this.checkBoxDisableInformationMessages.TabIndex = 12;
            this.checkBoxDisableInformationMessages.Text = "Disable information messages";
            // 
            // checkBoxDisableAutoRefresh
            // 
            this.checkBoxDisableAutoRefresh.AutoSize = true;
            this.checkBoxDisableAutoRefresh.Location = new System.Drawing.Point(15, 255);
            this.checkBoxDisableAutoRefresh.Name = "checkBoxDisableAutoRefresh";
            this.checkBoxDisableAutoRefresh.TabIndex = 13;
            this.checkBoxDisableAutoRefresh.Text = "Disable auto refresh";
            // 
            // checkBoxHideImportMenuItem
            // 
            this.checkBoxHideImportMenuItem.AutoSize = true;
            this.checkBoxHideImportMenuItem.Location = new System.Drawing.Point(250, 135);
            this.checkBoxHideImportMenuItem.Name = "checkBoxHideImportMenuItem";
            this.checkBoxHideImportMenuItem.TabIndex = 14;
            this.checkBoxHideImportMenuItem.Text = "Hide import menu item";
            // 
            // checkBoxMinimizeIntoTNA
            // 
            this.checkBoxMinimizeIntoTNA.AutoSize = true;
            this.checkBoxMinimizeIntoTNA.Location = new System.Drawing.Point(250, 159);
            this.checkBoxMinimizeIntoTNA.Name = "checkBoxMinimizeIntoTNA";
            this.checkBoxMinimizeIntoTNA.TabIndex = 15;
            this.checkBoxMinimizeIntoTNA.Text = "Minimize into system tray";
            // 
            // checkBoxShowLocalRoutes
            // 
            this.checkBoxShowLocalRoutes.AutoSize = true;
            this.checkBoxShowLocalRoutes.Location = new System.Drawing.Point(250, 183);
            this.checkBoxShowLocalRoutes.Name = "checkBoxShowLocalRoutes";
            this.checkBoxShowLocalRoutes.TabIndex = 16;
            this.checkBoxShowLocalRoutes.Text = "Show local routes";
            // 
            // checkBoxShowCompactView
            // 
            this.checkBoxShowCompactView.AutoSize = true;
            this.checkBoxShowCompactView.Location = new System.Drawing.Point(250, 207);
            this.checkBoxShowCompactView.Name = "checkBoxShowCompactView";
            this.checkBoxShowCompactView.TabIndex = 17;
            this.checkBoxShowCompactView.Text = "Show interface compact view";
            // 
            // checkBoxAlwaysUseInterfaceSelector
            // 
            this.checkBoxAlwaysUseInterfaceSelector.AutoSize = true;
            this.checkBoxAlwaysUseInterfaceSelector.Location = new System.Drawing.Point(250, 231);
            this.checkBoxAlwaysUseInterfaceSelector.Name = "checkBoxAlwaysUseInterfaceSelector";
            this.checkBoxAlwaysUseInterfaceSelector.TabIndex = 18;
            this.checkBoxAlwaysUseInterfaceSelector.Text = "Always use interface selector";
            // 
            // checkBoxUseIpPrefix
            // 
            this.checkBoxUseIpPrefix.AutoSize = true;
            this.checkBoxUseIpPrefix.Location = new System.Drawing.Point(250, 255);
            this.checkBoxUseIpPrefix.Name = "checkBoxUseIpPrefix";
            this.checkBoxUseIpPrefix.TabIndex = 19;
            this.checkBoxUseIpPrefix.Text = "Show subnet mask as prefix";
            // 
            // checkBoxLaunchInfo
            // 
            this.checkBoxLaunchInfo.AutoSize = true;
            this.checkBoxLaunchInfo.Location = new System.Drawing.Point(15, 287);
            this.checkBoxLaunchInfo.Name = "checkBoxLaunchInfo";
            this.checkBoxLaunchInfo.TabIndex = 20;
            this.checkBoxLaunchInfo.Text = "Hotkey: IP address information";
            // 
            // comboBoxLaunchInfoModifier
            // 
            this.comboBoxLaunchInfoModifier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLaunchInfoModifier.Location = new System.Drawing.Point(250, 285);
            this.comboBoxLaunchInfoModifier.Name = "comboBoxLaunchInfoModifier";
            this.comboBoxLaunchInfoModifier.Size = new System.Drawing.Size(150, 21);
            this.comboBoxLaunchInfoModifier.TabIndex = 21;
            // 
            // textBoxLaunchInfoKey
            // 
            this.textBoxLaunchInfoKey.Location = new System.Drawing.Point(406, 285);
            this.textBoxLaunchInfoKey.Name = "textBoxLaunchInfoKey";
            this.textBoxLaunchInfoKey.Size = new System.Drawing.Size(68, 20);
            this.textBoxLaunchInfoKey.TabIndex = 22;
            // 
            // checkBoxLaunchConfig
            // 
            this.checkBoxLaunchConfig.AutoSize = true;
            this.checkBoxLaunchConfig.Location = new System.Drawing.Point(15, 315);
            this.checkBoxLaunchConfig.Name = "checkBoxLaunchConfig";
            this.checkBoxLaunchConfig.TabIndex = 23;
            this.checkBoxLaunchConfig.Text = "Hotkey: show main window";
            // 
            // comboBoxLaunchConfigModifier
            // 
            this.comboBoxLaunchConfigModifier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLaunchConfigModifier.Location = new System.Drawing.Point(250, 313);
            this.comboBoxLaunchConfigModifier.Name = "comboBoxLaunchConfigModifier";
            this.comboBoxLaunchConfigModifier.Size = new System.Drawing.Size(150, 21);
            this.comboBoxLaunchConfigModifier.TabIndex = 24;
            // 
            // textBoxLaunchConfigKey
            // 
            this.textBoxLaunchConfigKey.Location = new System.Drawing.Point(406, 313);
            this.textBoxLaunchConfigKey.Name = "textBoxLaunchConfigKey";
            this.textBoxLaunchConfigKey.Size = new System.Drawing.Size(68, 20);
            this.textBoxLaunchConfigKey.TabIndex = 25;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(318, 350);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 26;
            this.buttonOK.Text = "Ok";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(399, 350);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 27;
            this.buttonCancel.Text = "Cancel";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(490, 387);
            this.Controls.Add(this.labelDatabaseFileName);
            this.Controls.Add(this.textBoxDatabaseFileName);
            this.Controls.Add(this.buttonBrowseFile);
            this.Controls.Add(this.labelDatabaseFilePath);
            this.Controls.Add(this.textBoxDatabaseFilePath);
            this.Controls.Add(this.buttonBrowseFolder);
            this.Controls.Add(this.labelDefaultInterface);
            this.Controls.Add(this.textBoxDefaultInterface);
            this.Controls.Add(this.buttonSelectInterface);
            this.Controls.Add(this.buttonDisabledColor);
            this.Controls.Add(this.buttonEnabledColor);
            this.Controls.Add(this.checkBoxExpandConnectedNodes);
            this.Controls.Add(this.checkBoxOnlyConnectedInterfaces);
            this.Controls.Add(this.checkBoxOnlyDefaultInterface);
            this.Controls.Add(this.checkBoxRefreshTreeAfterReconfiguration);
            this.Controls.Add(this.checkBoxDisableInformationMessages);
            this.Controls.Add(this.checkBoxDisableAutoRefresh);
            this.Controls.Add(this.checkBoxHideImportMenuItem);
            this.Controls.Add(this.checkBoxMinimizeIntoTNA);
            this.Controls.Add(this.checkBoxShowLocalRoutes);
            this.Controls.Add(this.checkBoxShowCompactView);
            this.Controls.Add(this.checkBoxAlwaysUseInterfaceSelector);
            this.Controls.Add(this.checkBoxUseIpPrefix);
            this.Controls.Add(this.checkBoxLaunchInfo);
            this.Controls.Add(this.comboBoxLaunchInfoModifier);
            this.Controls.Add(this.textBoxLaunchInfoKey);
            this.Controls.Add(this.checkBoxLaunchConfig);
            this.Controls.Add(this.comboBoxLaunchConfigModifier);
            this.Controls.Add(this.textBoxLaunchConfigKey);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labelDatabaseFileName;
        private System.Windows.Forms.TextBox textBoxDatabaseFileName;
        private System.Windows.Forms.Button buttonBrowseFile;
        private System.Windows.Forms.Label labelDatabaseFilePath;
        private System.Windows.Forms.TextBox textBoxDatabaseFilePath;
        private System.Windows.Forms.Button buttonBrowseFolder;
        private System.Windows.Forms.Label labelDefaultInterface;
        private System.Windows.Forms.TextBox textBoxDefaultInterface;
        private System.Windows.Forms.Button buttonSelectInterface;
        private System.Windows.Forms.Button buttonDisabledColor;
        private System.Windows.Forms.Button buttonEnabledColor;
        private System.Windows.Forms.CheckBox checkBoxExpandConnectedNodes;
        private System.Windows.Forms.CheckBox checkBoxOnlyConnectedInterfaces;
        private System.Windows.Forms.CheckBox checkBoxOnlyDefaultInterface;
        private System.Windows.Forms.CheckBox checkBoxRefreshTreeAfterReconfiguration;
        private System.Windows.Forms.CheckBox checkBoxDisableInformationMessages;
        private System.Windows.Forms.CheckBox checkBoxDisableAutoRefresh;
        private System.Windows.Forms.CheckBox checkBoxHideImportMenuItem;
        private System.Windows.Forms.CheckBox checkBoxMinimizeIntoTNA;
        private System.Windows.Forms.CheckBox checkBoxShowLocalRoutes;
        private System.Windows.Forms.CheckBox checkBoxShowCompactView;
        private System.Windows.Forms.CheckBox checkBoxAlwaysUseInterfaceSelector;
        private System.Windows.Forms.CheckBox checkBoxUseIpPrefix;
        private System.Windows.Forms.CheckBox checkBoxLaunchInfo;
        private System.Windows.Forms.ComboBox comboBoxLaunchInfoModifier;
        private System.Windows.Forms.TextBox textBoxLaunchInfoKey;
        private System.Windows.Forms.CheckBox checkBoxLaunchConfig;
        private System.Windows.Forms.ComboBox comboBoxLaunchConfigModifier;
        private System.Windows.Forms.TextBox textBoxLaunchConfigKey;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
