/*
 * Adds, lists, changes and deletes routes through RouteEditForm and the main form's route list,
 * and checks the recent-routes file that the dialog keeps. The route list is read back through
 * Listed, which refills it first, so each check sees the host's current table.
 * RouteEditForm.AddRoute returns false on refusal and leaves the reason in errMsg. Field checks
 * run when a text box is left, and their messages are caught by a Dialogs scope.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IPConfig.Tests
{
    public class RouteTests
    {
        /// <summary>
        /// The registry key under the local machine hive where persistent routes are stored; the
        /// delete test checks that it ends up empty.
        /// </summary>
        private const string PersistentRoutes = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\PersistentRoutes";

        private static ListViewItem Listed(MainForm form, string network)
        {
            TestHost.Call(form, "FillRouteList");
            return TestHost.Get<ListView>(form, "listViewRoutes").Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == network);
        }

        [Fact]
        public void RoutesAreAddedListedAndDeleted()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            using (RouteEditForm edit = new RouteEditForm(false))
            {
                // The last argument chooses persistence; only the second route sets it.
                Assert.True(edit.AddRoute("10.50.0.0", "255.255.0.0", TestHost.Gateway, "5", 0, false));
                Assert.True(edit.AddRoute("10.60.0.0", "255.255.0.0", TestHost.Gateway, "7", 0, true));
                ListViewItem plain = Listed(form, "10.50.0.0/16");
                // A route added here lists its gateway and the "NetMgmt" type, its metric in
                // column 4 and an empty persistence column.
                Assert.Equal(new[] { TestHost.Gateway, "NetMgmt" }, new[] { plain.SubItems[1].Text, plain.SubItems[2].Text });
                Assert.Equal("5", plain.SubItems[4].Text);
                Assert.Equal(string.Empty, plain.SubItems[6].Text);
                Assert.Equal("persistent", Listed(form, "10.60.0.0/16").SubItems[6].Text);

                // Listed refills the list, so the row is selected on the fresh item just before
                // DeleteRoute reads the selection.
                Listed(form, "10.50.0.0/16").Selected = true;
                TestHost.Call(form, "DeleteRoute", TestHost.Get<ListView>(form, "listViewRoutes"), true);
                Assert.Null(Listed(form, "10.50.0.0/16"));
                Listed(form, "10.60.0.0/16").Selected = true;
                TestHost.Call(form, "DeleteRoute", TestHost.Get<ListView>(form, "listViewRoutes"), true);
                Assert.Null(Listed(form, "10.60.0.0/16"));
                // With both routes gone, no persistent route value remains in the registry.
                Assert.Empty(Registry.LocalMachine.OpenSubKey(PersistentRoutes).GetValueNames());
            }
        }

        [Fact]
        public void ModifiedRouteReplacesTheOldOne()
        {
            TestHost.NewHost();
            using (MainForm form = TestHost.StartMainForm())
            {
                using (RouteEditForm edit = new RouteEditForm(false))
                {
                    Assert.True(edit.AddRoute("10.50.0.0", "255.255.0.0", TestHost.Gateway, "5", 0, false));
                }
                Listed(form, "10.50.0.0/16").Selected = true;
                // The callback sets the metric to 9 in the edit dialog opened for the selected
                // route and accepts it.
                using (new TestHost.Dialogs("OK", dialog =>
                {
                    ((RouteEditForm)dialog).textBoxMetric.Text = "9";
                    dialog.AcceptButton.PerformClick();
                }))
                {
                    TestHost.Call(form, "modifyRouteItem_Click", null, EventArgs.Empty);
                }
                // Exactly one row for the network remains, carrying the new metric, so the old
                // route was replaced rather than duplicated.
                Assert.Equal(new[] { "9" }, TestHost.Get<ListView>(form, "listViewRoutes").Items.Cast<ListViewItem>()
                    .Where(i => i.Text == "10.50.0.0/16").Select(i => i.SubItems[4].Text));
            }
        }

        [Fact]
        public void RecentRouteFillsTheDialog()
        {
            string folder = TestHost.NewHost();
            Route earlier = new Route() { address = "10.80.0.0", subnet = "255.255.0.0", nexthop = TestHost.Gateway, metric = "3", persistent = "yes" };
            // Writes one route to routes.xml in the scratch folder, the file the dialog reads its
            // recent routes from.
            new RecentRoutes(Path.Combine(folder, "routes.xml")).Write(new List<Route>() { earlier });
            using (RouteEditForm edit = new RouteEditForm(false))
            using (new TestHost.Dialogs("OK", dialog =>
            {
                TestHost.Get<ListView>(dialog, "listViewRoutes").Items[0].Selected = true;
                dialog.AcceptButton.PerformClick();
            }))
            {
                // Picking the first row in the recent-routes dialog fills the edit fields and
                // ticks the persistent box from "yes".
                TestHost.Call(edit, "buttonOpenRecentRoutes_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "10.80.0.0", "255.255.0.0", TestHost.Gateway, "3" },
                    new[] { edit.textBoxIPDestination.Text, edit.textBoxSubnetMask.Text, edit.textBoxNextHop.Text, edit.textBoxMetric.Text });
                Assert.True(edit.checkBoxPersistent.Checked);
            }
        }

        [Fact]
        public void RouteThatRouteExeRefusesReportsItsText()
        {
            TestHost.NewHost();
            using (RouteEditForm edit = new RouteEditForm(false))
            {
                // The route command's own error text is passed on in errMsg.
                Assert.False(edit.AddRoute("10.50.0.0", "255.255.0.0", "192.0.2.77", "1", 0, false));
                Assert.Contains("gateway does not lie on the same network", edit.errMsg);
                // Extra text appended to a field, or a stray quote, is refused with a fixed
                // message instead.
                Assert.False(edit.AddRoute("10.50.0.0", "255.255.0.0 -p", TestHost.Gateway, "1", 0, false));
                Assert.Equal("Invalid route parameter.", edit.errMsg);
                Assert.False(edit.AddRoute("10.50.0.0", "255.255.0.0", "\"" + TestHost.Gateway, "1", 0, false));
                Assert.Equal("Invalid route parameter.", edit.errMsg);
            }
        }

        [Fact]
        public void DialogKeepsTheLastTenRoutes()
        {
            string folder = TestHost.NewHost();
            // Eleven dialogs each accept one route, each with the non-numeric metric "x".
            for (int i = 1; i <= 11; i++)
            {
                using (RouteEditForm edit = new RouteEditForm(false))
                {
                    edit.textBoxIPDestination.Text = "10.70." + i + ".0";
                    edit.textBoxSubnetMask.Text = "255.255.255.0";
                    edit.textBoxNextHop.Text = TestHost.Gateway;
                    edit.textBoxMetric.Text = "x";
                    TestHost.Call(edit, "buttonOK_Click", null, EventArgs.Empty);
                }
            }
            List<Route> routes = new List<Route>();
            Assert.True(new RecentRoutes(Path.Combine(folder, "routes.xml")).Read(ref routes));
            // Only the last ten are kept, oldest first: routes 2 to 11, with route 1 dropped.
            Assert.Equal(Enumerable.Range(2, 10).Select(i => "10.70." + i + ".0"), routes.Select(r => r.address));
            // The non-numeric metric is saved as "1", and a route accepted without the persistent
            // box reads "n/a".
            Assert.Equal("1", routes[0].metric);
            Assert.Equal("n/a", routes[0].persistent);
        }

        [Fact]
        public void PrefixMaskIsExpandedAndTheDestinationAligned()
        {
            TestHost.NewHost();
            using (RouteEditForm edit = new RouteEditForm(false))
            using (TestHost.Dialogs dialogs = new TestHost.Dialogs("OK"))
            {
                edit.textBoxIPDestination.Text = "10.1.2.3";
                edit.textBoxSubnetMask.Text = "16";
                TestHost.Call(edit, "textBoxSubnetMask_Leave", null, EventArgs.Empty);
                Assert.Equal("255.255.0.0", edit.textBoxSubnetMask.Text);
                Assert.Equal("10.1.0.0", edit.textBoxIPDestination.Text);
                Assert.Contains("corrected into 10.1.0.0/16", dialogs.Messages.Single());
            }
        }

        [Fact]
        public void NextHopInsideTheDestinationIsRefused()
        {
            TestHost.NewHost();
            using (RouteEditForm edit = new RouteEditForm(false))
            using (TestHost.Dialogs dialogs = new TestHost.Dialogs("OK"))
            {
                edit.textBoxIPDestination.Text = "10.9.0.0";
                edit.textBoxSubnetMask.Text = "255.255.0.0";
                edit.textBoxNextHop.Text = TestHost.Gateway;
                TestHost.Call(edit, "textBoxNextHop_Leave", null, EventArgs.Empty);
                Assert.Equal("Nexthop address must not belong to route network.", dialogs.Messages.Single());
                // Only an IPv4 next hop enables Ok.
                edit.textBoxNextHop.Text = "fe80::1";
                TestHost.Call(edit, "textBoxNextHop_Leave", null, EventArgs.Empty);
                Assert.False(TestHost.Get<Button>(edit, "buttonOK").Enabled);
            }
        }
    }
}
