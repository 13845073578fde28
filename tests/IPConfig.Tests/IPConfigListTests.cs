/*
 * Tests the network list: an IPConfig that writes its list view rows to an XML file and reads them
 * back, and a MainForm whose menu and column handlers are called by name through TestHost.Call,
 * plus a theory on when the edit dialog enables OK. Each Fact begins with TestHost.NewHost. Where
 * a handler opens a dialog, a TestHost.Dialogs scope answers it with the button text it is given,
 * optionally after a callback has filled the dialog in, and collects the messages shown. Rows are
 * compared column by column through Columns, together with the adapter menu entries, the settings
 * and the configChanged flags.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IPConfig.Tests
{
    public class IPConfigListTests
    {
        /// <summary>
        /// Eight columns in the order the list keeps them: address, address with prefix, mask,
        /// gateway, two numeric columns, DNS server and comment; the other tests show that an empty
        /// field is held as a single space.
        /// </summary>
        private static readonly string[] Row = { "10.1.2.3", "10.1.2.3/24", "255.255.255.0", "10.1.2.1", "1", "2", "10.1.2.53", "office" };

        private static string[] Columns(ListViewItem item)
        {
            // SubItems starts with the item's own text, so all eight columns come back, not only
            // the seven after the first.
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        [Fact]
        public void ListIsWrittenAndReadBackWithAllColumns()
        {
            string file = Path.Combine(TestHost.NewHost(), "sub", "list.xml");
            IPConfig written = new IPConfig(file) { IPConfigListView = new ListView() };
            written.IPConfigListView.Items.Add(new ListViewItem(Row));
            written.configChanged = true;
            Assert.True(written.Write());

            IPConfig read = new IPConfig(file) { IPConfigListView = new ListView() };
            // This row is already in the view before Read; the Single below proves that Read
            // replaces the rows rather than adding to them.
            read.IPConfigListView.Items.Add("stale");
            Assert.True(read.Read());
            Assert.Equal(Row, Columns(read.IPConfigListView.Items.Cast<ListViewItem>().Single()));
            Assert.Equal(0, read.IndexOf("10.1.2.310.1.2.3/24255.255.255.010.1.2.112"));
            Assert.Equal(-1, read.IndexOf("10.1.2.310.1.2.3/24255.255.255.010.1.2.113"));
        }

        [Fact]
        public void DamagedFileIsReportedAndMissingFileIsEmpty()
        {
            string folder = TestHost.NewHost();
            IPConfig missing = new IPConfig(Path.Combine(folder, "none.xml")) { IPConfigListView = new ListView() };
            // A file that does not exist counts as a successful read.
            Assert.True(missing.Read());
            // The XML is cut off in the middle of an element, so it cannot be parsed.
            File.WriteAllText(Path.Combine(folder, "damaged.xml"), "<ArrayOfArrayOfString><Array");
            IPConfig damaged = new IPConfig(Path.Combine(folder, "damaged.xml")) { IPConfigListView = new ListView() };
            Assert.False(damaged.Read());
            Assert.StartsWith("Reading of " + Path.Combine(folder, "damaged.xml") + " failed", damaged.ErrorMsg);
        }

        [Fact]
        public void ImportAddsNewRecordsAndCountsDoubles()
        {
            string folder = TestHost.NewHost();
            string record = "[Network]\nComment: {0}\nIP Address: {1}\nPrefix: {1}/24\nSubnet Mask: 255.255.255.0\nGateway: 10.5.0.1\nDNS Server: none\n-\n-\n-\n-\n";
            File.WriteAllText(Path.Combine(folder, "ipconfig.cfg"), string.Format(record, "first", "10.5.0.7") + string.Format(record, "again", "10.5.0.7"));
            using (MainForm form = TestHost.StartMainForm())
            using (TestHost.Dialogs dialogs = new TestHost.Dialogs("OK"))
            {
                TestHost.Call(form, "importMenuItem_Click", null, EventArgs.Empty);
                // Of the two records with the same address, one is imported and the other is
                // counted as a double; the row below keeps the comment first, so the earlier
                // record wins.
                Assert.Equal("Import finished: (1 records). 1 doubles ignored.", dialogs.Messages.Single());
                ListViewItem imported = TestHost.Get<ListView>(form, "listViewNetworks").Items.Cast<ListViewItem>().Single(i => i.Text == "10.5.0.7");
                // The DNS value none becomes an empty field, a single space, and the two numeric
                // columns, absent from the record, become 1.
                Assert.Equal(new[] { "10.5.0.7", "10.5.0.7/24", "255.255.255.0", "10.5.0.1", "1", "1", " ", "first" }, Columns(imported));
                // The import also adds an entry to the staticIP menu, written as the address, a
                // space and the mask.
                Assert.Contains(TestHost.Get<ToolStripMenuItem>(form, "staticIP").DropDownItems.Cast<ToolStripItem>(), entry => entry.Text == "10.5.0.7 255.255.255.0");

                // With the file gone the second import fails, and its message names ipconfig.cfg
                // in the host folder, joined with a backslash.
                File.Delete(Path.Combine(folder, "ipconfig.cfg"));
                TestHost.Call(form, "importMenuItem_Click", null, EventArgs.Empty);
                Assert.StartsWith("Reading of " + folder + "\\ipconfig.cfg failed", dialogs.Messages.Last());
            }
        }

        [Fact]
        public void RowIsAddedAndDeletedThroughTheMenu()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            {
                ListView list = TestHost.Get<ListView>(form, "listViewNetworks");
                using (new TestHost.Dialogs("Yes", dialog =>
                {
                    IPEditForm edit = (IPEditForm)dialog;
                    edit.textBoxIPAddress.Text = "10.3.3.3";
                    edit.textBoxSubnetMask.Text = "16";
                    edit.textBoxDNS.Text = "10.3.0.53";
                    edit.AcceptButton.PerformClick();
                }))
                {
                    TestHost.Call(form, "addIPConfig_Click", null, EventArgs.Empty);
                }
                // The new row is the selected one, and it comes first, ahead of the row for
                // TestHost.Address.
                ListViewItem added = list.SelectedItems.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "10.3.3.3", "10.3.3.3/16", "255.255.0.0", " ", "1", "1", "10.3.0.53", " " }, Columns(added));
                Assert.Equal(new[] { "10.3.3.3", TestHost.Address }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                using (new TestHost.Dialogs("Yes"))
                {
                    TestHost.Call(form, "deleteIPConfig_Click", null, EventArgs.Empty);
                }
                // Deleting removes the selected new row, moves the selection to the remaining row
                // and marks the list changed.
                Assert.Equal(new[] { TestHost.Address }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.True(list.Items[0].Selected);
                Assert.True(TestHost.Get<IPConfig>(form, "myIPConfig").configChanged);
            }
        }

        [Fact]
        public void UnsavedRowOutlastsOptions()
        {
            string file = Path.Combine(TestHost.NewHost(), Properties.Settings.Default.iPDatabaseFileName);
            using (MainForm form = TestHost.StartMainForm())
            using (new TestHost.Dialogs("OK", options =>
            {
                // The compact view setting is flipped from its current value, so accepting the
                // options changes a setting whatever it was before.
                TestHost.Get<CheckBox>(options, "checkBoxShowCompactView").Checked = !Properties.Settings.Default.showCompactView;
                options.AcceptButton.PerformClick();
            }))
            {
                // A row accepted from the tree's offer, which marks the fill as changed.
                TestHost.AddRow(form, "10.9.8.99", "255.255.255.0", " ");
                TestHost.Get<FillIfTree>(form, "MyIfTree").configChanged = true;
                TestHost.Call(form, "optionsMenuItem_Click", null, EventArgs.Empty);
                // After the options close, the row is still in the list and has been written to
                // the database file, though the test never saves it.
                Assert.Contains("10.9.8.99", TestHost.Get<ListView>(form, "listViewNetworks").Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Contains("10.9.8.99", File.ReadAllText(file));
            }
        }

        [Fact]
        public void ListIsSortedByAddressAndShownWithPrefixes()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            {
                ListView list = TestHost.Get<ListView>(form, "listViewNetworks");
                TestHost.AddRow(form, "10.9.8.99", "255.255.255.0", " ");
                // Column 1 holds the address with prefix; the first click sorts one way, the
                // second reverses that order, and sorting marks the list changed.
                TestHost.Call(form, "networkList_ColumnClick", null, new ColumnClickEventArgs(1));
                Assert.Equal(new[] { TestHost.Address, "10.9.8.99" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                TestHost.Call(form, "networkList_ColumnClick", null, new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "10.9.8.99", TestHost.Address }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.True(TestHost.Get<IPConfig>(form, "myIPConfig").configChanged);
                // Each entry of the adapter menu still names the row that it selects.
                ToolStripItem[] entries = TestHost.Get<ToolStripMenuItem>(form, "staticIP").DropDownItems.Cast<ToolStripItem>().ToArray();
                Assert.Equal(2, entries.Length);
                Assert.All(entries, entry => Assert.StartsWith(list.Items[(int)entry.Tag].Text + " ", entry.Text));

                TestHost.Call(form, "showSubnetMaskAsPrefixMenuItem_Click", null, EventArgs.Empty);
                Assert.True(Properties.Settings.Default.useIpPrefix);
                // Widths 0, 120 and 0 hide the address and mask columns and show only the prefix
                // column.
                Assert.Equal(new[] { 0, 120, 0 }, list.Columns.Cast<ColumnHeader>().Take(3).Select(c => c.Width));
            }
        }

        [Theory]
        [InlineData("10.0.0.0", "255.255.255.0", false)]
        [InlineData("10.0.0.255", "24", false)]
        [InlineData("10.0.0.5", "33", false)]
        [InlineData("", "24", false)]
        [InlineData("10.1", "24", false)]
        [InlineData("10.0.0.5", "24", true)]
        [InlineData("10.0.0.5", "24", false, "textBoxDNS", "999.1.1.1", "10.0.0.53")]
        [InlineData("10.0.0.5", "24", false, "comboBoxDefaultGateway", "not-an-ip", "")]
        [InlineData("10.0.0.5", "24", false, "textBoxGatewayMetric", "abc", "10")]
        [InlineData("10.0.0.5", "24", false, "textBoxIPMetric", "65536", "")]
        public void EditDialogEnablesOkOnlyForAHostAddressWithAMask(string address, string mask, bool valid, string field = null, string value = null, string mended = null)
        {
            using (IPEditForm edit = new IPEditForm(true))
            {
                edit.textBoxIPAddress.Text = address;
                edit.textBoxSubnetMask.Text = mask;
                if (field != null)
                {
                    Control control = TestHost.Get<Control>(edit, field);
                    control.Text = value;
                    // With the field at its bad value OK must be off; after the mended value it
                    // must be on.
                    Assert.Equal(valid, edit.AcceptButton is Button wrong && wrong.Enabled);
                    control.Text = mended;
                    valid = true;
                }
                Assert.Equal(valid, edit.AcceptButton is Button ok && ok.Enabled);
                if (valid)
                {
                    Assert.Equal(new object[] { "10.0.0.1", "10.0.0.254" }, edit.comboBoxDefaultGateway.Items.Cast<object>());
                }
            }
        }
    }
}
