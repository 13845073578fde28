namespace IPConfig
{
    using System;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using meldetra;

    /// <summary>
    /// Edits one IP configuration. OK is enabled only for a unicast address with a valid mask that
    /// is neither the network nor the broadcast address of that mask, a gateway and a DNS server
    /// that are empty or unicast addresses, and metrics that the reconfiguration can read.
    /// </summary>
    public partial class IPEditForm : Form
    {
        private readonly bool isNewItem;

        /// <summary>
        /// A new item starts with both metrics at 1.
        /// </summary>
        public IPEditForm(bool newItem)
        {
            InitializeComponent();
            isNewItem = newItem;
            if (newItem)
            {
                textBoxGatewayMetric.Text = "1";
                textBoxIPMetric.Text = "1";
            }
        }

        public IPEditForm() : this(false)
        {
        }

        /// <summary>
        /// Fills the fields from the list's selected row when an item is edited.
        /// </summary>
        public void LoadValues(ListView listView)
        {
            if (isNewItem || listView.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = listView.SelectedItems[0];
            textBoxIPAddress.Text = item.Text;
            textBoxSubnetMask.Text = item.SubItems[2].Text;
            comboBoxDefaultGateway.Text = item.SubItems[3].Text;
            textBoxGatewayMetric.Text = item.SubItems[4].Text;
            textBoxIPMetric.Text = item.SubItems[5].Text;
            textBoxDNS.Text = item.SubItems[6].Text;
            textBoxComment.Text = item.SubItems[7].Text;
        }

        /// <summary>
        /// An MD5 hash of all field texts, so a caller can tell whether anything changed.
        /// </summary>
        public string GetMD5Hash()
        {
            string values = string.Join("\n", textBoxIPAddress.Text, textBoxSubnetMask.Text, comboBoxDefaultGateway.Text,
                textBoxGatewayMetric.Text, textBoxIPMetric.Text, textBoxDNS.Text, textBoxComment.Text);
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(values))).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Reads the mask field, given dotted or as a prefix up to 32; false when it holds no mask.
        /// </summary>
        private bool TryGetSubnetMask(out pkIPAddress mask)
        {
            string text = textBoxSubnetMask.Text.Trim();
            uint prefix;
            if (uint.TryParse(text, out prefix))
            {
                mask = new pkIPAddress((byte)Math.Min(prefix, 33));
            }
            else
            {
                mask = new pkIPAddress(text);
            }
            return mask.IsMask() && mask.ToPrefix() > 0;
        }

        /// <summary>
        /// A unicast address of four dotted numbers (IPAddress.TryParse also takes short forms
        /// such as "10.1"), or, where empty is allowed, blank text.
        /// </summary>
        private static bool IsUnicastAddress(string text, bool emptyAllowed)
        {
            text = text.Trim();
            if (text.Length == 0)
            {
                return emptyAllowed;
            }
            string[] parts = text.Split('.');
            return parts.Length == 4 && Array.TrueForAll(parts, part => byte.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out _))
                && new pkIPAddress(text).IsUCast();
        }

        /// <summary>
        /// A metric as ConfigureStatic converts it, a number from 0 to 65535, or blank text where
        /// empty is allowed.
        /// </summary>
        private static bool IsMetric(string text, bool emptyAllowed)
        {
            return text.Trim().Length == 0 ? emptyAllowed : ushort.TryParse(text, out _);
        }

        /// <summary>
        /// Offers the lowest and highest host addresses of the network as gateways and enables OK
        /// for a valid address and mask, gateway, DNS server and metrics.
        /// </summary>
        private void CheckValues()
        {
            pkIPAddress address = new pkIPAddress(textBoxIPAddress.Text.Trim());
            pkIPAddress mask;
            bool valid = TryGetSubnetMask(out mask) && IsUnicastAddress(textBoxIPAddress.Text, false);
            string gateway = comboBoxDefaultGateway.Text;
            comboBoxDefaultGateway.Items.Clear();
            if (valid && mask.ToPrefix() < 31)
            {
                pkIPNetwork network = new pkIPNetwork(address.ToString(), mask.ToString());
                valid = address != network.GetNwAddress() && address != network.GetBcAddress();
                comboBoxDefaultGateway.Items.Add(new pkIPAddress(network.GetNwAddress().ToInt32() + 1).ToString());
                comboBoxDefaultGateway.Items.Add(new pkIPAddress(network.GetBcAddress().ToInt32() - 1).ToString());
            }
            comboBoxDefaultGateway.Text = gateway;
            buttonOK.Enabled = valid && IsUnicastAddress(gateway, true) && IsUnicastAddress(textBoxDNS.Text, true)
                && IsMetric(textBoxGatewayMetric.Text, false) && IsMetric(textBoxIPMetric.Text, true);
        }

        private void value_Changed(object sender, EventArgs e)
        {
            CheckValues();
        }

        private void textBoxSubnetMask_Leave(object sender, EventArgs e)
        {
            pkIPAddress mask;
            if (TryGetSubnetMask(out mask))
            {
                textBoxSubnetMask.Text = mask.ToString();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            textBoxSubnetMask_Leave(sender, e);
        }

        private void control_Enter(object sender, EventArgs e)
        {
            textBoxHint.Text = ToolTips.myIPEditHint[((Control)sender).TabIndex];
        }

        private void control_Leave(object sender, EventArgs e)
        {
            textBoxHint.Text = string.Empty;
        }
    }
}
