/*
 * Reconfigures the host adapter through the WMI classes and through the main form, then reads the
 * result back with IPHelper.GetAdaptersInfo to check that the change reached the host. The WMI
 * calls report success as a bool, with Result and ErrorMsg giving the reason for a failure;
 * WMIReturnMsg maps a Result to its text. Adapters are named by caption, which the tree marks with
 * " (default)" for the default adapter, or by index. The renewal test also checks that the views
 * refill on the UI thread after the form's own renew handler runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IPConfig.WMIClasses;
using Xunit;

namespace IPConfig.Tests
{
    public class ReconfigurationTests
    {
        /// <summary>
        /// Looks up the host's Ethernet adapter by presetting its name, since GetAdaptersInfo fills
        /// the record for the adapter named in it. It is called anew for each check, so every check
        /// reads the host's current state.
        /// </summary>
        private static IP_ADAPTER_INFO_EX HostAdapter()
        {
            IP_ADAPTER_INFO_EX info = new IP_ADAPTER_INFO_EX();
            info.adapterInfo.AdapterName = TestHost.Ethernet.Id;
            new IPHelper().GetAdaptersInfo(ref info);
            return info;
        }

        private static string[] Addresses(IP_ADAPTER_INFO_EX info)
        {
            return info.IpAddressList2.Select(a => a.IpAddress.Address + "/" + a.IpMask.Address).ToArray();
        }

        [Fact]
        public void StaticSetupFromTheListReachesTheHostAndTheTree()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            using (TestHost.Dialogs dialogs = new TestHost.Dialogs("Yes"))
            {
                // The row gives address, mask, gateway and a fourth value.
                TestHost.AddRow(form, "172.16.5.9", "255.255.0.0", "172.16.0.1", "172.16.0.53");
                // ConfigureStatic applies the list row to the adapter with this caption and ends
                // with a message ending in "done.".
                form.ConfigureStatic(TestHost.Caption);
                TestHost.WaitForFill(form);
                Assert.Equal(new[] { "172.16.5.9" }, TestHost.AddressesShown(form));
                Assert.Equal(new[] { "172.16.5.9/255.255.0.0" }, Addresses(HostAdapter()));
                Assert.Equal("172.16.0.1", HostAdapter().GatewayList2.Single().IpAddress.Address);
                Assert.EndsWith("\" done.", dialogs.Messages.Last());
            }
        }

        [Theory]
        [InlineData("255.0.255.0", "10.9.9.1", 66u, "Invalid subnet mask")]
        [InlineData("255.255.255.0", "10.9.9.1", 71u, "Invalid gateway IP address")]
        public void InvalidValuesAreRefused(string mask, string gateway, uint code, string message)
        {
            TestHost.NewHost();
            WMIConfigureInterface configure = new WMIConfigureInterface(TestHost.Caption)
            {
                IPAddress = "10.8.8.8", SubnetMask = mask, DefaultIPGateway = gateway, GatewayCostMetric = 1
            };
            Assert.False(configure.ReconfigureStatic());
            Assert.Equal(code, configure.Result);
            Assert.Equal(message, configure.ErrorMsg);
            // Only for the refused mask does the test also check that the host kept its single
            // address; the 71 case is checked by its code and message alone.
            if (code == 66)
            {
                Assert.Equal(new[] { TestHost.Address + "/255.255.255.0" }, Addresses(HostAdapter()));
            }
        }

        [Fact]
        public void InterfaceIsSwitchedToDhcp()
        {
            TestHost.NewHost();
            WMIConfigureInterface configure = new WMIConfigureInterface(TestHost.Caption);
            // After the switch, the host reports DHCP on (1) and a nonzero lease start.
            Assert.True(configure.ReconfigureDHCP());
            Assert.Equal(1u, HostAdapter().adapterInfo.DhcpEnabled);
            Assert.NotEqual(0, HostAdapter().adapterInfo.LeaseObtained);
        }

        [Fact]
        public void LeaseRenewalNeedsDhcp()
        {
            TestHost.NewHost();
            WMIRenewDHCPLease renew = new WMIRenewDHCPLease(TestHost.Caption);
            // Renewing before DHCP is on fails with code 100.
            renew.Renew();
            Assert.Equal(100u, renew.Result);
            Assert.Equal("DHCP not enabled on adapter", new WMIReturnMsg().ToMsg(renew.Result));

            // Making the Ethernet adapter the default gives its tree node the mark.
            Properties.Settings.Default.defaultInterface = TestHost.Caption;
            using (MainForm form = TestHost.StartMainForm())
            using (TestHost.Dialogs dialogs = new TestHost.Dialogs("Yes"))
            {
                // The default adapter's node text ends in the mark, which the WMI classes drop.
                form.treeViewInterfaces.SelectedNode = TestHost.AdapterNode(form);
                Assert.Equal(TestHost.Caption + " (default)", form.treeViewInterfaces.SelectedNode.Text);
                // IsIPByDHCP reads the selected node and reports false while the address is
                // static.
                Assert.False((bool)TestHost.Call(form, "IsIPByDHCP"));

                // The Dialogs scope answers Yes to the prompt for switching to DHCP.
                TestHost.Call(form, "IPbyDHCP_Click", null, EventArgs.Empty);
                Assert.EndsWith("\" done.", dialogs.Messages.Last());
                // The tree is refilled explicitly before the DHCP nodes are read.
                form.FillInterfaceTree();
                TestHost.WaitForFill(form);
                TreeNode adapter = TestHost.AdapterNode(form);
                // A DHCP address is labelled "(by DHCP)", and the adapter gains a DHCP node whose
                // two children are lease start and lease expiry.
                Assert.Contains(adapter.Nodes.Cast<TreeNode>(), n => n.Text == "IP Address (by DHCP) :" + TestHost.Address);
                TreeNode dhcp = adapter.Nodes.Cast<TreeNode>().Single(n => n.Text == "DHCP");
                Assert.Equal(new[] { "DHCP Lease Obtained", "DHCP Lease Expires" }, dhcp.Nodes.Cast<TreeNode>().Select(n => n.Text.Substring(0, n.Text.IndexOf(':'))));
                // In the compact list, column 3 holds the caption and column 2 the DHCP flag.
                ListViewItem compact = TestHost.Get<ListView>(form, "listViewCInterfaces").Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text == TestHost.Caption);
                Assert.Equal("yes", compact.SubItems[2].Text);

                form.treeViewInterfaces.SelectedNode = adapter;
                Assert.True((bool)TestHost.Call(form, "IsIPByDHCP"));
                long obtained = HostAdapter().adapterInfo.LeaseObtained;
                // LeaseObtained is compared with >, so waiting more than a second lets the renewed
                // value come out greater if it counts whole seconds.
                Thread.Sleep(1100);
                // The renewal brings a new address; only its own refill of the views shows it, and
                // that refill runs on the UI thread.
                Properties.Settings.Default.disableAutoRefresh = true;
                new IPHelper().AddIPAddress("10.9.8.60", "255.255.255.0", TestHost.Index(TestHost.Ethernet));
                ToolStripStatusLabel label = TestHost.Get<ToolStripStatusLabel>(form, "iPAddressLabel");
                bool offThread = false;
                // Records whether any change to the label text happens off the UI thread.
                label.TextChanged += delegate { offThread |= form.InvokeRequired; };
                TestHost.Call(form, "renewIP_Click", null, EventArgs.Empty);
                TestHost.Pump(() => label.Text == TestHost.Address + " | 10.9.8.60");
                TestHost.WaitForFill(form);
                Assert.False(offThread);
                Assert.EndsWith("\" DHCP renew done.", dialogs.Messages.Last());
                Assert.True(HostAdapter().adapterInfo.LeaseObtained > obtained);
            }
        }

        [Fact]
        public void AdapterIsDisabledAndEnabled()
        {
            TestHost.NewHost();
            IPHelper helper = new IPHelper();
            // Disabling by caption removes the adapter's address from the IPv4 address table that
            // MyGetIpv4AddrTable loads into IPAddressList.
            new WMINetworkAdapter(TestHost.Caption).SetAdapterStatus(WMINetworkAdapter.Disable);
            helper.MyGetIpv4AddrTable();
            Assert.DoesNotContain(TestHost.Address, helper.IPAddressList.Cast<string>());
            // An adapter named by its WMI index instead of the caption.
            WMINetworkAdapter byIndex = new WMINetworkAdapter((uint)TestHost.Index(TestHost.Ethernet));
            byIndex.SetAdapterStatus(WMINetworkAdapter.Enable);
            // Error stays false when enabling by index succeeds.
            Assert.False(byIndex.Error);
            // The table is read again, so the restored address shows.
            helper.MyGetIpv4AddrTable();
            Assert.Contains(TestHost.Address, helper.IPAddressList.Cast<string>());
        }

        [Fact]
        public void ConfigureFromTheListNeedsARow()
        {
            TestHost.NewHost();
            Properties.Settings.Default.defaultInterface = TestHost.Caption;
            using (MainForm form = TestHost.StartMainForm())
            {
                ListView list = TestHost.Get<ListView>(form, "listViewNetworks");
                ToolStripMenuItem configure = TestHost.Get<ToolStripMenuItem>(form, "configureDefaultInterfaceToolStripMenuItem");
                // With no row selected, opening the menu disables the configure entry; once a row
                // is selected, it is enabled.
                list.SelectedItems.Clear();
                TestHost.Call(form, "contextMenuStripNetworks_Opening", null, new CancelEventArgs());
                Assert.False(configure.Enabled);
                list.Items[0].Selected = true;
                TestHost.Call(form, "contextMenuStripNetworks_Opening", null, new CancelEventArgs());
                Assert.True(configure.Enabled);
            }
        }

        [Fact]
        public void CaptionPicksTheAdapterByDescriptionAndMac()
        {
            TestHost.NewHost();
            // Same description but another MAC in brackets, so the call fails with 94 and the host
            // keeps its address.
            string otherMac = TestHost.Ethernet.Description + " [0A0B0C0D0E0F]";
            WMIConfigureInterface configure = new WMIConfigureInterface(otherMac) { IPAddress = "10.8.8.8", SubnetMask = "255.255.255.0" };
            Assert.False(configure.ReconfigureStatic());
            Assert.Equal(94u, configure.Result);
            Assert.Equal(new[] { TestHost.Address + "/255.255.255.0" }, Addresses(HostAdapter()));
            // The tree marks the default adapter's caption.
            configure = new WMIConfigureInterface(TestHost.Caption + " (default)") { IPAddress = "10.8.8.8", SubnetMask = "255.255.255.0" };
            // The " (default)" suffix is removed, so the marked caption still finds the adapter.
            Assert.True(configure.ReconfigureStatic());
            Assert.Equal(new[] { "10.8.8.8/255.255.255.0" }, Addresses(HostAdapter()));
        }

        [Fact]
        public void SelectorOffersTheAdaptersAndMakesTheChoiceTheDefault()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            using (new TestHost.Dialogs("No", dialog =>
            {
                InterfaceSelectorForm selector = (InterfaceSelectorForm)dialog;
                ListBox adapters = TestHost.Get<ListBox>(selector, "listBoxInterfaces");
                adapters.SelectedItem = TestHost.Caption;
                selector.checkBoxDefineDefaultInterface.Checked = true;
                selector.AcceptButton.PerformClick();
            }))
            {
                // With no tree node selected, PrepareToConfigureStatic has no adapter and opens
                // the selector; the Dialogs callback picks the caption, ticks the default box and
                // accepts.
                form.treeViewInterfaces.SelectedNode = null;
                TestHost.Call(form, "PrepareToConfigureStatic", true);
                // Ticking the box stores the chosen caption as the default interface.
                Assert.Equal(TestHost.Caption, Properties.Settings.Default.defaultInterface);
            }
        }
    }
}
