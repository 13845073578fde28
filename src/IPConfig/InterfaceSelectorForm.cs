/*
 * Lists the child nodes of a tree root as adapter names with the default mark removed, and lets
 * the user pick one. When asked, the entry equal to the saved default interface setting starts
 * selected. OK is enabled only while an entry is selected; it stores that entry in selectedName
 * and ends the dialog with OK.
 */
namespace IPConfig
{
    using System;
    using System.Windows.Forms;
    using Properties;

    /// <summary>
    /// Lets the user pick one of the adapter nodes under the interface tree's root.
    /// </summary>
    public class InterfaceSelectorForm : Form
    {
        /// <summary>
        /// Stripped only as an exact suffix, so "eth0 (default)" becomes "eth0".
        /// </summary>
        private const string defaultMark = " (default)";

        public CheckBox checkBoxDefineDefaultInterface;
        /// <summary>
        /// The chosen adapter's node text, without the tree's default mark.
        /// </summary>
        public string selectedName;
        private ListBox listBoxInterfaces;
        private Button buttonOK;
        private Button buttonCancel;

        /// <param name="rootNode">the tree's root; its child nodes are the adapters</param>
        /// <param name="showDefineDefaultInterface">offers the checkbox that makes the choice the default interface</param>
        /// <param name="selectDefaultInterface">starts with the current default interface selected</param>
        public InterfaceSelectorForm(TreeNode rootNode, bool showDefineDefaultInterface, bool selectDefaultInterface)
        {
            InitializeComponent();
            checkBoxDefineDefaultInterface.Visible = showDefineDefaultInterface;
            foreach (TreeNode node in rootNode.Nodes)
            {
                string name = WithoutDefaultMark(node.Text);
                listBoxInterfaces.Items.Add(name);
                // Each match moves the selection, so if several names equal the setting, the last
                // one stays selected.
                if (selectDefaultInterface && name == Settings.Default.defaultInterface)
                {
                    listBoxInterfaces.SelectedIndex = listBoxInterfaces.Items.Count - 1;
                }
            }
            // With nothing selected SelectedIndexChanged never fires, so this sets the starting
            // state.
            buttonOK.Enabled = listBoxInterfaces.SelectedIndex >= 0;
        }

        /// <summary>
        /// An adapter's node text without the mark that the tree gives the default interface.
        /// </summary>
        internal static string WithoutDefaultMark(string caption)
        {
            return caption.EndsWith(defaultMark) ? caption.Substring(0, caption.Length - defaultMark.Length) : caption;
        }

        private void InitializeComponent()
        {
            this.listBoxInterfaces = new System.Windows.Forms.ListBox();
            this.checkBoxDefineDefaultInterface = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxInterfaces
            // 
            this.listBoxInterfaces.Location = new System.Drawing.Point(12, 12);
            this.listBoxInterfaces.Name = "listBoxInterfaces";
            this.listBoxInterfaces.Size = new System.Drawing.Size(420, 121);
            this.listBoxInterfaces.TabIndex = 0;
            this.listBoxInterfaces.SelectedIndexChanged += new System.EventHandler(this.listBoxInterfaces_SelectedIndexChanged);
            this.listBoxInterfaces.DoubleClick += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxDefineDefaultInterface
            // 
            this.checkBoxDefineDefaultInterface.AutoSize = true;
            this.checkBoxDefineDefaultInterface.Location = new System.Drawing.Point(12, 145);
            this.checkBoxDefineDefaultInterface.Name = "checkBoxDefineDefaultInterface";
            this.checkBoxDefineDefaultInterface.TabIndex = 1;
            this.checkBoxDefineDefaultInterface.Text = "Define as default interface";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(276, 176);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "Ok";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(357, 176);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // InterfaceSelectorForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(444, 211);
            this.Controls.Add(this.listBoxInterfaces);
            this.Controls.Add(this.checkBoxDefineDefaultInterface);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterfaceSelectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Interface";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void listBoxInterfaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = listBoxInterfaces.SelectedIndex >= 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A double-click in the list also lands here and may come with nothing selected.
            if (listBoxInterfaces.SelectedIndex < 0)
            {
                return;
            }
            selectedName = (string)listBoxInterfaces.SelectedItem;
            // buttonOK has no DialogResult of its own, so the dialog closes only here, after
            // selectedName is set.
            DialogResult = DialogResult.OK;
        }
    }
}
