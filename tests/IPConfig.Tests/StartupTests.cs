/*
 * Starts the main form against the prepared host, then checks what it shows first and what it
 * saves when it closes.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using IPConfig.Properties;
using Xunit;

namespace IPConfig.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainFormFillsTheTreeFromTheHost()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            {
                TreeNode adapter = TestHost.AdapterNode(form);
                // The index appears as "0x" plus four lowercase hex digits.
                Assert.Contains("Index: 0x" + TestHost.Index(TestHost.Ethernet).ToString("x4"), adapter.Nodes[0].Text);
                Assert.Equal(new[] { TestHost.Address }, TestHost.AddressesShown(form));
                Assert.Contains(adapter.Nodes.Cast<TreeNode>(), n => n.Text == "Default Gateway: " + TestHost.Gateway);
                Assert.Equal(TestHost.Address, TestHost.Get<ToolStripStatusLabel>(form, "iPAddressLabel").Text);
                Assert.Equal("0.0.0.0/0", TestHost.Get<ListView>(form, "listViewRoutes").Items[0].Text);
                // The compact view has one row for each interface the runtime reports.
                Assert.Equal(NetworkInterface.GetAllNetworkInterfaces().Length, TestHost.Get<ListView>(form, "listViewCInterfaces").Items.Count);
            }
        }

        [Fact]
        public void ClosingSavesTheWindowLayout()
        {
            TestHost.NewHost();
            // Not disposed through a using block, because Close is the step under test.
            MainForm form = TestHost.StartMainForm();
            form.WindowState = FormWindowState.Normal;
            form.Size = new System.Drawing.Size(900, 650);
            Settings.Default.launchConfigKey = Keys.Control | Keys.F9;
            // Closing saves the settings; Reload reads them back from storage, so the asserts see
            // what was written, including defaults the test left alone.
            form.Close();
            Settings.Default.Reload();
            Assert.Equal(new System.Drawing.Size(900, 650), Settings.Default.Size);
            Assert.Equal(Keys.Control | Keys.F9, Settings.Default.launchConfigKey);
            Assert.Equal(Keys.Control | Keys.Alt | Keys.I, Settings.Default.launchInfoKey);
            Assert.Equal("ipconfig.xml", Settings.Default.iPDatabaseFileName);
            Assert.Equal(System.Drawing.Color.Gray, Settings.Default.disabledInterfaceColor);
        }
    }
}
