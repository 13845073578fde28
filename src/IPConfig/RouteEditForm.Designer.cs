namespace IPConfig
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using meldetra;
    public partial class RouteEditForm : Form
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
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxHint = new System.Windows.Forms.TextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxMetric = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxSubnetMask = new System.Windows.Forms.TextBox();
            this.textBoxIPDestination = new System.Windows.Forms.TextBox();
            this.checkBoxPersistent = new System.Windows.Forms.CheckBox();
            this.comboBoxInterface = new System.Windows.Forms.ComboBox();
            this.textBoxNextHop = new System.Windows.Forms.TextBox();
            this.checkBoxSpecifyInterface = new System.Windows.Forms.CheckBox();
            this.buttonOpenRecentRoutes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 157);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 13);
            this.label8.TabIndex = 37;
            this.label8.Text = "Hint";
            // 
            // textBoxHint
            // 
            this.textBoxHint.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBoxHint.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxHint.Location = new System.Drawing.Point(26, 173);
            this.textBoxHint.Multiline = true;
            this.textBoxHint.Name = "textBoxHint";
            this.textBoxHint.ReadOnly = true;
            this.textBoxHint.Size = new System.Drawing.Size(420, 48);
            this.textBoxHint.TabIndex = 7;
            this.textBoxHint.TabStop = false;
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(25, 252);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 7;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Visible = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.Enter += new System.EventHandler(this.clearHint);
            this.buttonClear.MouseEnter += new System.EventHandler(this.clearHint);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 105);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Outgoing interface";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(26, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 33;
            this.label5.Text = "Route Metric";
            // 
            // textBoxMetric
            // 
            this.textBoxMetric.Location = new System.Drawing.Point(27, 74);
            this.textBoxMetric.MaxLength = 4;
            this.textBoxMetric.Name = "textBoxMetric";
            this.textBoxMetric.Size = new System.Drawing.Size(67, 20);
            this.textBoxMetric.TabIndex = 4;
            this.textBoxMetric.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxMetric.Leave += new System.EventHandler(this.textBoxMetric_Leave);
            this.textBoxMetric.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxMetric.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(287, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Next Hop Address";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 28;
            this.label2.Text = "Subnet Mask";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Destination IP Address";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(371, 252);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.Enter += new System.EventHandler(this.clearHint);
            this.buttonCancel.MouseEnter += new System.EventHandler(this.clearHint);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(290, 252);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.Enter += new System.EventHandler(this.clearHint);
            this.buttonOK.MouseEnter += new System.EventHandler(this.clearHint);
            // 
            // textBoxSubnetMask
            // 
            this.textBoxSubnetMask.Location = new System.Drawing.Point(158, 30);
            this.textBoxSubnetMask.MaxLength = 15;
            this.textBoxSubnetMask.Name = "textBoxSubnetMask";
            this.textBoxSubnetMask.Size = new System.Drawing.Size(120, 20);
            this.textBoxSubnetMask.TabIndex = 1;
            this.textBoxSubnetMask.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxSubnetMask.Leave += new System.EventHandler(this.textBoxSubnetMask_Leave);
            this.textBoxSubnetMask.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxSubnetMask.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // textBoxIPDestination
            // 
            this.textBoxIPDestination.Location = new System.Drawing.Point(26, 30);
            this.textBoxIPDestination.MaxLength = 15;
            this.textBoxIPDestination.Name = "textBoxIPDestination";
            this.textBoxIPDestination.Size = new System.Drawing.Size(120, 20);
            this.textBoxIPDestination.TabIndex = 0;
            this.textBoxIPDestination.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxIPDestination.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxIPDestination.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // checkBoxPersistent
            // 
            this.checkBoxPersistent.AutoSize = true;
            this.checkBoxPersistent.Location = new System.Drawing.Point(158, 77);
            this.checkBoxPersistent.Name = "checkBoxPersistent";
            this.checkBoxPersistent.Size = new System.Drawing.Size(104, 17);
            this.checkBoxPersistent.TabIndex = 5;
            this.checkBoxPersistent.Text = "Persistent Route";
            this.checkBoxPersistent.UseVisualStyleBackColor = true;
            this.checkBoxPersistent.Enter += new System.EventHandler(this.control_Enter);
            this.checkBoxPersistent.MouseEnter += new System.EventHandler(this.control_Enter);
            this.checkBoxPersistent.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // comboBoxInterface
            // 
            this.comboBoxInterface.FormattingEnabled = true;
            this.comboBoxInterface.Location = new System.Drawing.Point(26, 121);
            this.comboBoxInterface.Name = "comboBoxInterface";
            this.comboBoxInterface.Size = new System.Drawing.Size(420, 21);
            this.comboBoxInterface.TabIndex = 7;
            this.comboBoxInterface.Enter += new System.EventHandler(this.control_Enter);
            this.comboBoxInterface.MouseEnter += new System.EventHandler(this.control_Enter);
            this.comboBoxInterface.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // textBoxNextHop
            // 
            this.textBoxNextHop.Location = new System.Drawing.Point(290, 30);
            this.textBoxNextHop.MaxLength = 15;
            this.textBoxNextHop.Name = "textBoxNextHop";
            this.textBoxNextHop.Size = new System.Drawing.Size(120, 20);
            this.textBoxNextHop.TabIndex = 2;
            this.textBoxNextHop.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxNextHop.Leave += new System.EventHandler(this.textBoxNextHop_Leave);
            this.textBoxNextHop.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxNextHop.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // checkBoxSpecifyInterface
            // 
            this.checkBoxSpecifyInterface.AutoSize = true;
            this.checkBoxSpecifyInterface.Enabled = false;
            this.checkBoxSpecifyInterface.Location = new System.Drawing.Point(290, 77);
            this.checkBoxSpecifyInterface.Name = "checkBoxSpecifyInterface";
            this.checkBoxSpecifyInterface.Size = new System.Drawing.Size(106, 17);
            this.checkBoxSpecifyInterface.TabIndex = 6;
            this.checkBoxSpecifyInterface.Text = "Specify Interface";
            this.checkBoxSpecifyInterface.UseVisualStyleBackColor = true;
            this.checkBoxSpecifyInterface.CheckedChanged += new System.EventHandler(this.checkBoxSpecifyInterface_CheckedChanged);
            this.checkBoxSpecifyInterface.Enter += new System.EventHandler(this.control_Enter);
            this.checkBoxSpecifyInterface.MouseEnter += new System.EventHandler(this.control_Enter);
            this.checkBoxSpecifyInterface.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // buttonOpenRecentRoutes
            // 
            this.buttonOpenRecentRoutes.Location = new System.Drawing.Point(418, 30);
            this.buttonOpenRecentRoutes.Name = "buttonOpenRecentRoutes";
            this.buttonOpenRecentRoutes.Size = new System.Drawing.Size(28, 20);
            this.buttonOpenRecentRoutes.TabIndex = 3;
            this.buttonOpenRecentRoutes.Text = "...";
            this.buttonOpenRecentRoutes.UseVisualStyleBackColor = true;
            this.buttonOpenRecentRoutes.Click += new System.EventHandler(this.buttonOpenRecentRoutes_Click);
            this.buttonOpenRecentRoutes.Enter += new System.EventHandler(this.control_Enter);
            this.buttonOpenRecentRoutes.MouseEnter += new System.EventHandler(this.control_Enter);
            this.buttonOpenRecentRoutes.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // RouteEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(476, 299);
            this.Controls.Add(this.buttonOpenRecentRoutes);
            this.Controls.Add(this.checkBoxSpecifyInterface);
            this.Controls.Add(this.textBoxNextHop);
            this.Controls.Add(this.comboBoxInterface);
            this.Controls.Add(this.checkBoxPersistent);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBoxHint);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxMetric);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxSubnetMask);
            this.Controls.Add(this.textBoxIPDestination);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RouteEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IP Route Editor";
            this.Shown += new System.EventHandler(this.RouteEditForm_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RouteEditForm_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxHint;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxMetric;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        public System.Windows.Forms.TextBox textBoxSubnetMask;
        public System.Windows.Forms.TextBox textBoxIPDestination;
        private System.Windows.Forms.ComboBox comboBoxInterface;
        public System.Windows.Forms.TextBox textBoxNextHop;
        private System.Windows.Forms.CheckBox checkBoxSpecifyInterface;
        public System.Windows.Forms.CheckBox checkBoxPersistent;
        private System.Windows.Forms.Button buttonOpenRecentRoutes;

        public string errMsg
        {
            get { return myErrMsg; }
        }

        List<Route> RouteList = new List<Route>();

        public RouteEditForm(bool showClearButton)
        {
                // Required for Windows Form Designer support
            InitializeComponent();

            buttonClear.Visible = showClearButton;
            buttonOK.Enabled = showClearButton;


            myRecentRoutes = new RecentRoutes(Properties.Settings.Default.iPDatabaseFilePath + @"\routes.xml");
            if (!myRecentRoutes.Read(ref RouteList))
            {
                MessageBox.Show(myRecentRoutes.ErrorMsg, "WinIPConfig",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            buttonOpenRecentRoutes.Enabled = (RouteList.Count > 0);
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxMetric.Text)) textBoxMetric.Text = "1";
            
            Route theRoute = new Route();
            theRoute.address = textBoxIPDestination.Text;
            theRoute.subnet = textBoxSubnetMask.Text;
            theRoute.nexthop = textBoxNextHop.Text;
            int i;
            if (!int.TryParse(textBoxMetric.Text.Trim(), out i))
                textBoxMetric.Text = "1";
            theRoute.metric = textBoxMetric.Text;
            if (checkBoxPersistent.Checked) theRoute.persistent = "yes";
            if (checkBoxSpecifyInterface.Checked)
                theRoute.ifIndex = comboBoxInterface.Text;
            RouteList.Add(theRoute);
            if (RouteList.Count == 11)
                RouteList.RemoveAt(0);
            if (myRecentRoutes.Write(RouteList) == false)
            {
                MessageBox.Show(myRecentRoutes.ErrorMsg, "WinIPConfig",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            textBoxIPDestination.Text = string.Empty;
            textBoxSubnetMask.Text = string.Empty;
            textBoxNextHop.Text = string.Empty;
            textBoxMetric.Text = string.Empty;
            comboBoxInterface.Text = string.Empty;
            checkBoxPersistent.Checked = false;
            buttonOK.Enabled = false;
        }

        private void control_Enter(object sender, System.EventArgs e)
        {
            int tabindex = 0;
            if (sender is TextBox) tabindex = ((TextBox)sender).TabIndex;
            if (sender is ComboBox) tabindex = ((ComboBox)sender).TabIndex;
            if (sender is CheckBox) tabindex = ((CheckBox)sender).TabIndex;
            if (sender is Button) tabindex = ((Button)sender).TabIndex;
            textBoxHint.Text = ToolTips.myRouteEditHint[tabindex];
        }

        private void control_Leave(object sender, System.EventArgs e)
        {
            textBoxHint.Text = string.Empty;
        }

        private void clearHint(object sender, System.EventArgs e)
        {
            textBoxHint.Text = string.Empty;
        }

        private void textBoxSubnetMask_Leave(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxIPDestination.Text) &&
                !string.IsNullOrEmpty(textBoxSubnetMask.Text))
            {
                pkIPAddress theMask;
                pkIPAddress theIP = new pkIPAddress(textBoxIPDestination.Text);
                uint iPrefix;
                try
                {
                    iPrefix = System.Convert.ToUInt32(textBoxSubnetMask.Text);
                    if (iPrefix > 32) iPrefix = 33;
                }
                catch
                {
                    iPrefix = 34;
                }

                if (iPrefix == 34)
                    theMask = new pkIPAddress(textBoxSubnetMask.Text);
                else
                    theMask = new pkIPAddress((byte)iPrefix);

                if (theMask.isValid) textBoxSubnetMask.Text = theMask.ToString();
                pkIPNetwork theRoute = new pkIPNetwork(textBoxIPDestination.Text, textBoxSubnetMask.Text);
                if (!theRoute.GetSubnetMask().IsMask())
                {
                    MessageBox.Show("Specified value is not a subnet mask!", "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxSubnetMask.Focus();
                    return;
                }
                myRouteDestination = new pkIPNetwork(textBoxIPDestination.Text, textBoxSubnetMask.Text);
                if (!myRouteDestination.isValid) return;
                if (myRouteDestination.GetIPAddress().ToInt32() != myRouteDestination.GetNwAddress().ToInt32())
                {
                    textBoxIPDestination.Text = myRouteDestination.GetNwAddress().ToString();
                    string msg = "Route destination address has been aligned to specified subnet mask.\n";
                    msg += myRouteDestination.GetIPAddress().ToString() + "/" +
                        myRouteDestination.GetSubnetMask().ToPrefix().ToString() +
                        " specified, but corrected into " + myRouteDestination.GetNwStringPrefix();

                    MessageBox.Show(msg, "WinIPConfig",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        private void textBoxMetric_Leave(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxMetric.Text.Trim())) textBoxMetric.Text = "1";
            int value = 0;
            if (!int.TryParse(textBoxMetric.Text.Trim(), out value))
            {
                textBoxMetric.Text = "1";
                value = 1;
            }
            if (value < 1 || value > 9999)
            {
                MessageBox.Show("Permitted metric values are between 1..9999", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxMetric.Focus();
            }
        }

        private void checkBoxSpecifyInterface_CheckedChanged(object sender, System.EventArgs e)
        {
            comboBoxInterface.Enabled = checkBoxSpecifyInterface.Checked;
        }

        private void RouteEditForm_Shown(object sender, System.EventArgs e)
        {
            checkBoxSpecifyInterface.Checked = false;
            comboBoxInterface.SelectedIndex = 0;
            comboBoxInterface.Enabled = checkBoxSpecifyInterface.Checked;
        }

        private void textBoxNextHop_Leave(object sender, System.EventArgs e)
        {
            pkIPNetwork theRoute = new pkIPNetwork(textBoxIPDestination.Text, textBoxSubnetMask.Text);
            pkIPAddress theNextHop = new pkIPAddress(textBoxNextHop.Text);
            if (theRoute.IsMember(theNextHop))
            {
                MessageBox.Show("Nexthop address must not belong to route network.", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxNextHop.Focus();
            }
            buttonOK.Enabled = theRoute.isValid && theNextHop.isValid;
        }

        public void loadInterfaces(List<string> ifList, int index)
        {
            comboBoxInterface.Items.Clear();
            foreach (string sif in ifList)
            {
                comboBoxInterface.Items.Add(sif);
            }
            comboBoxInterface.SelectedIndex = index;
        }

        public void loadValues(ListView myListView, List<string> ifList, int index)
        {
            pkIPNetwork theNetwork;
            foreach (ListViewItem item in myListView.SelectedItems)
            {
                theNetwork = new pkIPNetwork(item.Text.Trim());
                textBoxIPDestination.Text = theNetwork.GetNwAddress().ToString();
                textBoxSubnetMask.Text = theNetwork.GetSubnetMask().ToString();
                textBoxNextHop.Text = item.SubItems[1].Text.Trim();
                textBoxMetric.Text = item.SubItems[4].Text.Trim();
                checkBoxPersistent.Checked = item.SubItems[6].Text.Equals("persistent");
            }
            comboBoxInterface.Items.Clear();
            foreach (string sif in ifList)
            {
                comboBoxInterface.Items.Add(sif);
            }
        }

        RecentRoutes myRecentRoutes;
        pkIPNetwork myRouteDestination;
        string myErrMsg;
        
        private void buttonOpenRecentRoutes_Click(object sender, EventArgs e)
        {
            RecentRoutesForm recentRoutesForm = new RecentRoutesForm(RouteList);
            DialogResult result = recentRoutesForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                Route theRoute = new Route();
                recentRoutesForm.GetSelectedRoute(ref theRoute);

                textBoxIPDestination.Text = theRoute.address;
                textBoxSubnetMask.Text = theRoute.subnet;
                textBoxNextHop.Text = theRoute.nexthop;
                textBoxMetric.Text = theRoute.metric;
                checkBoxPersistent.Checked = theRoute.persistent.Equals("yes");
                pkIPNetwork myRouteDestination =
                    new pkIPNetwork(textBoxIPDestination.Text, textBoxSubnetMask.Text);
                pkIPAddress theNextHop = new pkIPAddress(textBoxNextHop.Text);
                buttonOK.Enabled = myRouteDestination.isValid && theNextHop.isValid;
            }
            recentRoutesForm.Dispose();
        }

        private void RouteEditForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "winipconfig.chm", HelpNavigator.TopicId, "5010");
        }
    }
}
