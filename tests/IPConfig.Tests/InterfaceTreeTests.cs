/*
 * Drives the main form's interface tree, route list and context menus through their event
 * handlers, and checks the IPHelper, FormatMAC and ConvertDHCPLeaseTime helpers directly. Most
 * tests first call TestHost.NewHost and open the form with TestHost.StartMainForm, then invoke
 * private handlers by name through TestHost.Call, with a null sender where the handler does not
 * read it. Changes made on the host are awaited with TestHost.Pump or TestHost.WaitForFill before
 * any assert, because the views refill on their own rather than at once.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using IPConfig.Properties;
using Xunit;

namespace IPConfig.Tests
{
    public class InterfaceTreeTests
    {
        [Fact]
        public void RouteListShowsLocalRoutesOnlyWhenAsked()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            {
                ListView routes = TestHost.Get<ListView>(form, "listViewRoutes");
                // Until local routes are requested, the list holds only the default route, shown
                // as destination and prefix length.
                Assert.Equal(new[] { "0.0.0.0/0" }, routes.Items.Cast<ListViewItem>().Select(i => i.Text));
                // The first five columns are destination, gateway, the "NetMgmt" type, the
                // interface index as "0x" plus four lowercase hex digits (index 12 gives "0x000c")
                // and the metric.
                Assert.Equal(new[] { "0.0.0.0/0", TestHost.Gateway, "NetMgmt", "0x" + TestHost.Index(TestHost.Ethernet).ToString("x4"), "1" },
                    routes.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(s => s.Text));
                TestHost.Call(form, "showLocalRoutesMainMenuItem_Click", null, EventArgs.Empty);
                Assert.Contains(routes.Items.Cast<ListViewItem>(), i => i.Text == "10.9.8.0/24" && i.SubItems[2].Text == "Local");
                routes.Items[0].Selected = true;
                // Clicking a route while row 0 is selected moves the tree selection to that
                // route's adapter node.
                TestHost.Call(form, "listViewRoutes_Click", null, EventArgs.Empty);
                Assert.Same(TestHost.AdapterNode(form), form.treeViewInterfaces.SelectedNode);
            }
        }

        [Fact]
        public void SecondaryAddressIsAddedAndDeleted()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            using (new TestHost.Dialogs("Yes"))
            {
                // The row supplies the address and mask the add handler uses; the blank third
                // value leaves the row without a gateway.
                TestHost.AddRow(form, "10.9.8.50", "255.255.255.0", " ");
                form.treeViewInterfaces.SelectedNode = TestHost.AdapterNode(form);
                TestHost.Call(form, "addSecondaryIPAddress_Click", null, EventArgs.Empty);
                TestHost.WaitForFill(form);
                Assert.Equal(new[] { TestHost.Address, "10.9.8.50" }, TestHost.AddressesShown(form));

                form.treeViewInterfaces.SelectedNode = TestHost.AdapterNode(form);
                // Opening the tree's context menu fills the delete submenu from the adapter's
                // secondary addresses, so one secondary gives exactly one entry.
                TestHost.Call(form, "contextMenutreeViewInterfaces_Opening", null, new CancelEventArgs());
                ToolStripMenuItem delete = TestHost.Get<ToolStripMenuItem>(form, "deleteSecondaryIPAddress");
                ToolStripItem offered = delete.DropDownItems.Cast<ToolStripItem>().Single();
                Assert.EndsWith(":10.9.8.50", offered.Text);
                // The offered entry is passed as the sender, which is how the handler is told
                // which address to remove.
                TestHost.Call(form, "deleteSecondaryIP_Click", offered, EventArgs.Empty);
                TestHost.WaitForFill(form);
                Assert.Equal(new[] { TestHost.Address }, TestHost.AddressesShown(form));
            }
        }

        [Fact]
        public void AddressChangeOnTheHostRefreshesTheViews()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            {
                // The address is added on the host directly, not through the form, so any label
                // update must come from the form noticing the change itself.
                new IPHelper().AddIPAddress("10.9.8.60", "255.255.255.0", TestHost.Index(TestHost.Ethernet));
                ToolStripStatusLabel label = TestHost.Get<ToolStripStatusLabel>(form, "iPAddressLabel");
                // Pump keeps processing messages until the status bar lists both addresses joined
                // by " | ".
                TestHost.Pump(() => label.Text == TestHost.Address + " | 10.9.8.60");
                TestHost.WaitForFill(form);
                Assert.Contains("10.9.8.60", TestHost.AddressesShown(form));
            }
        }

        [Fact]
        public void NodeValueIsCopiedToTheClipboard()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            {
                // The adapter node's first child holds the index line.
                form.treeViewInterfaces.SelectedNode = TestHost.AdapterNode(form).Nodes[0];
                TestHost.Call(form, "copyToClipboard_Click", null, EventArgs.Empty);
                // Only the value part of the node text is copied, not its "Index:" label.
                Assert.Equal("0x" + TestHost.Index(TestHost.Ethernet).ToString("x4"), Clipboard.GetText());
            }
        }

        [Fact]
        public void GetAdaptersInfoStopsAtTheNamedAdapter()
        {
            TestHost.NewHost();
            IPHelper helper = new IPHelper();
            IP_ADAPTER_INFO_EX info = new IP_ADAPTER_INFO_EX();
            info.adapterInfo.AdapterName = TestHost.Ethernet.Id;
            // GetAdaptersInfo fills info in place for the adapter whose name was preset, including
            // its address and gateway lists.
            helper.GetAdaptersInfo(ref info);
            Assert.Equal((uint)TestHost.Index(TestHost.Ethernet), info.adapterInfo.Index);
            Assert.Equal(new[] { TestHost.Address }, info.IpAddressList2.Select(a => a.IpAddress.Address));
            Assert.Equal(new[] { TestHost.Gateway }, info.GatewayList2.Select(a => a.IpAddress.Address));

            // An unknown name leaves the last adapter of the chain.
            string last = NetworkInterface.GetAllNetworkInterfaces().Last().Name;
            info.adapterInfo.AdapterName = "no such adapter";
            helper.GetAdaptersInfo(ref info);
            Assert.Equal(last, info.adapterInfo.AdapterName);
        }

        [Fact]
        public void AddressListStringLeavesOutUnsetAndLoopbackAddresses()
        {
            IPHelper helper = new IPHelper();
            // An empty list gives an empty string, not a lone separator.
            Assert.Equal(string.Empty, helper.GetIPAddressListString(3));
            helper.IPAddressList.AddRange(new[] { "0.0.0.0", "10.0.0.1", "127.0.0.1", "10.0.0.2" });
            Assert.Equal("10.0.0.1 | 10.0.0.2", helper.GetIPAddressListString(3));
        }

        [Fact]
        public void MacAndLeaseTimeAreFormatted()
        {
            FormatMAC format = new FormatMAC();
            // A bare hex string and a PhysicalAddress both come out as upper-case pairs separated
            // by colons.
            Assert.Equal("02:FC:00:00:00:01", format.ToColon("02fc00000001"));
            Assert.Equal("02:FC:00:00:00:01", format.ToColon(PhysicalAddress.Parse("02-FC-00-00-00-01")));
            string text;
            // 86400 seconds is exactly one day after the Unix epoch; the text is parsed and
            // converted to UTC before comparing, so the local time zone does not matter.
            new ConvertDHCPLeaseTime(86400, out text);
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), DateTime.Parse(text).ToUniversalTime());
        }
    }
}
