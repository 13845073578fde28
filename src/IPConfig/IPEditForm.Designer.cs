namespace IPConfig
{
    public partial class IPEditForm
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
            this.textBoxIPAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSubnetMask = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxDefaultGateway = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxGatewayMetric = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxIPMetric = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxDNS = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.labelHint = new System.Windows.Forms.Label();
            this.textBoxHint = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 14);
            this.label1.Name = "label1";
            this.label1.TabIndex = 20;
            this.label1.Text = "IP Address";
            // 
            // textBoxIPAddress
            // 
            this.textBoxIPAddress.Location = new System.Drawing.Point(26, 30);
            this.textBoxIPAddress.MaxLength = 15;
            this.textBoxIPAddress.Name = "textBoxIPAddress";
            this.textBoxIPAddress.Size = new System.Drawing.Size(120, 20);
            this.textBoxIPAddress.TabIndex = 0;
            this.textBoxIPAddress.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxIPAddress.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxIPAddress.MouseLeave += new System.EventHandler(this.control_Leave);
            this.textBoxIPAddress.TextChanged += new System.EventHandler(this.value_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 14);
            this.label2.Name = "label2";
            this.label2.TabIndex = 21;
            this.label2.Text = "Subnet Mask";
            // 
            // textBoxSubnetMask
            // 
            this.textBoxSubnetMask.Location = new System.Drawing.Point(158, 30);
            this.textBoxSubnetMask.MaxLength = 15;
            this.textBoxSubnetMask.Name = "textBoxSubnetMask";
            this.textBoxSubnetMask.Size = new System.Drawing.Size(120, 20);
            this.textBoxSubnetMask.TabIndex = 1;
            this.textBoxSubnetMask.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxSubnetMask.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxSubnetMask.MouseLeave += new System.EventHandler(this.control_Leave);
            this.textBoxSubnetMask.TextChanged += new System.EventHandler(this.value_Changed);
            this.textBoxSubnetMask.Leave += new System.EventHandler(this.textBoxSubnetMask_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(287, 14);
            this.label3.Name = "label3";
            this.label3.TabIndex = 22;
            this.label3.Text = "Default Gateway";
            // 
            // comboBoxDefaultGateway
            // 
            this.comboBoxDefaultGateway.Location = new System.Drawing.Point(290, 30);
            this.comboBoxDefaultGateway.Name = "comboBoxDefaultGateway";
            this.comboBoxDefaultGateway.Size = new System.Drawing.Size(120, 20);
            this.comboBoxDefaultGateway.TabIndex = 2;
            this.comboBoxDefaultGateway.Enter += new System.EventHandler(this.control_Enter);
            this.comboBoxDefaultGateway.MouseEnter += new System.EventHandler(this.control_Enter);
            this.comboBoxDefaultGateway.MouseLeave += new System.EventHandler(this.control_Leave);
            this.comboBoxDefaultGateway.TextChanged += new System.EventHandler(this.value_Changed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 61);
            this.label4.Name = "label4";
            this.label4.TabIndex = 23;
            this.label4.Text = "Gateway Metric";
            // 
            // textBoxGatewayMetric
            // 
            this.textBoxGatewayMetric.Location = new System.Drawing.Point(26, 77);
            this.textBoxGatewayMetric.MaxLength = 15;
            this.textBoxGatewayMetric.Name = "textBoxGatewayMetric";
            this.textBoxGatewayMetric.Size = new System.Drawing.Size(120, 20);
            this.textBoxGatewayMetric.TabIndex = 3;
            this.textBoxGatewayMetric.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxGatewayMetric.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxGatewayMetric.MouseLeave += new System.EventHandler(this.control_Leave);
            this.textBoxGatewayMetric.TextChanged += new System.EventHandler(this.value_Changed);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(155, 61);
            this.label5.Name = "label5";
            this.label5.TabIndex = 24;
            this.label5.Text = "IP Metric";
            // 
            // textBoxIPMetric
            // 
            this.textBoxIPMetric.Location = new System.Drawing.Point(158, 77);
            this.textBoxIPMetric.MaxLength = 15;
            this.textBoxIPMetric.Name = "textBoxIPMetric";
            this.textBoxIPMetric.Size = new System.Drawing.Size(120, 20);
            this.textBoxIPMetric.TabIndex = 4;
            this.textBoxIPMetric.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxIPMetric.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxIPMetric.MouseLeave += new System.EventHandler(this.control_Leave);
            this.textBoxIPMetric.TextChanged += new System.EventHandler(this.value_Changed);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(287, 61);
            this.label6.Name = "label6";
            this.label6.TabIndex = 25;
            this.label6.Text = "DNS Server";
            // 
            // textBoxDNS
            // 
            this.textBoxDNS.Location = new System.Drawing.Point(290, 77);
            this.textBoxDNS.MaxLength = 15;
            this.textBoxDNS.Name = "textBoxDNS";
            this.textBoxDNS.Size = new System.Drawing.Size(120, 20);
            this.textBoxDNS.TabIndex = 5;
            this.textBoxDNS.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxDNS.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxDNS.MouseLeave += new System.EventHandler(this.control_Leave);
            this.textBoxDNS.TextChanged += new System.EventHandler(this.value_Changed);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 108);
            this.label7.Name = "label7";
            this.label7.TabIndex = 26;
            this.label7.Text = "Comment";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(26, 124);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(384, 20);
            this.textBoxComment.TabIndex = 6;
            this.textBoxComment.Enter += new System.EventHandler(this.control_Enter);
            this.textBoxComment.MouseEnter += new System.EventHandler(this.control_Enter);
            this.textBoxComment.MouseLeave += new System.EventHandler(this.control_Leave);
            // 
            // labelHint
            // 
            this.labelHint.AutoSize = true;
            this.labelHint.Location = new System.Drawing.Point(23, 157);
            this.labelHint.Name = "labelHint";
            this.labelHint.TabIndex = 30;
            this.labelHint.Text = "Hint";
            // 
            // textBoxHint
            // 
            this.textBoxHint.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBoxHint.ForeColor = System.Drawing.Color.RoyalBlue;
            this.textBoxHint.Location = new System.Drawing.Point(26, 173);
            this.textBoxHint.Multiline = true;
            this.textBoxHint.Name = "textBoxHint";
            this.textBoxHint.ReadOnly = true;
            this.textBoxHint.Size = new System.Drawing.Size(384, 48);
            this.textBoxHint.TabIndex = 31;
            this.textBoxHint.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(254, 236);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(335, 236);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // IPEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(436, 275);
            this.Controls.Add(this.textBoxIPAddress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxSubnetMask);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxDefaultGateway);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxGatewayMetric);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxIPMetric);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxDNS);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelHint);
            this.Controls.Add(this.textBoxHint);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IP Configuration Editor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public System.Windows.Forms.TextBox textBoxIPAddress;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxSubnetMask;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox comboBoxDefaultGateway;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textBoxGatewayMetric;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxIPMetric;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxDNS;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelHint;
        private System.Windows.Forms.TextBox textBoxHint;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
