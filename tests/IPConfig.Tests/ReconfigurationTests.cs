using System;
using System.Linq;
using System.Windows.Forms;
using IPConfig.WMIClasses;
using Xunit;

namespace IPConfig.Tests
{
    public class ReconfigurationTests
    {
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
                TestHost.AddRow(form, "172.16.5.9", "255.255.0.0", "172.16.0.1", "172.16.0.53");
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
            Assert.True(configure.ReconfigureDHCP());
            Assert.Equal(1u, HostAdapter().adapterInfo.DhcpEnabled);
            Assert.NotEqual(0, HostAdapter().adapterInfo.LeaseObtained);
        }

        [Fact]
        public void LeaseRenewalNeedsDhcp()
        {
            TestHost.NewHost();
            WMIRenewDHCPLease renew = new WMIRenewDHCPLease(TestHost.Caption);
            renew.Renew();
            Assert.Equal(100u, renew.Result);
            Assert.Equal("DHCP not enabled on adapter", new WMIReturnMsg().ToMsg(renew.Result));

            new WMIConfigureInterface(TestHost.Caption).ReconfigureDHCP();
            renew = new WMIRenewDHCPLease(TestHost.Caption);
            renew.Renew();
            Assert.Equal(0u, renew.Result);
        }

        [Fact]
        public void AdapterIsDisabledAndEnabled()
        {
            TestHost.NewHost();
            IPHelper helper = new IPHelper();
            new WMINetworkAdapter(TestHost.Caption).SetAdapterStatus(WMINetworkAdapter.Disable);
            helper.MyGetIpv4AddrTable();
            Assert.DoesNotContain(TestHost.Address, helper.IPAddressList.Cast<string>());
            new WMINetworkAdapter(TestHost.Caption).SetAdapterStatus(WMINetworkAdapter.Enable);
            helper.MyGetIpv4AddrTable();
            Assert.Contains(TestHost.Address, helper.IPAddressList.Cast<string>());
        }

        [Fact]
        public void CaptionPicksTheAdapterByDescriptionAndMac()
        {
            TestHost.NewHost();
            string otherMac = TestHost.Ethernet.Description + " [0A0B0C0D0E0F]";
            WMIConfigureInterface configure = new WMIConfigureInterface(otherMac) { IPAddress = "10.8.8.8", SubnetMask = "255.255.255.0" };
            Assert.False(configure.ReconfigureStatic());
            Assert.Equal(94u, configure.Result);
            Assert.Equal(new[] { TestHost.Address + "/255.255.255.0" }, Addresses(HostAdapter()));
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
                form.treeViewInterfaces.SelectedNode = null;
                TestHost.Call(form, "PrepareToConfigureStatic", true);
                Assert.Equal(TestHost.Caption, Properties.Settings.Default.defaultInterface);
            }
        }
    }
}
