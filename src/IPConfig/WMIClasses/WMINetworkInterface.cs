/*
 * Loads, synchronously in the constructor, the WMI network adapter configuration whose Caption
 * equals the given caption and exposes its settings as public fields. GetInterfaceInformation
 * walks every Win32_NetworkAdapterConfiguration instance, by default only IP-enabled ones. For the
 * match it copies scalar properties and appends array properties to the lists, splitting addresses
 * and subnets into IPv4 and IPv6 by the characters they contain. It then pairs addresses with
 * subnets by position into network strings. Failures while reading a matching adapter are stored
 * in the inherited error fields rather than thrown, so callers check those fields after
 * construction.
 */
using System.Linq;

namespace IPConfig.WMIClasses
{

    #region using directives

    using System;
    using System.Collections.Specialized;
    using System.Management;
    using System.Collections.Generic;

    #endregion

    public class WMINetworkInterface : WMIErrorhandler
    {
        #region public

        /// <summary>
        /// Filled only for an adapter whose caption matches. If none matches, all lists stay empty
        /// and the scalar fields keep their defaults.
        /// </summary>
        public StringCollection IPAddressList = new StringCollection();
        public StringCollection IPv4AddressList = new StringCollection();
        public StringCollection IPv4NetworkList = new StringCollection();
        public StringCollection IPv6NetworkList = new StringCollection();
        public StringCollection IPv6AddressList = new StringCollection();
        public StringCollection IPSubnetList = new StringCollection();
        public StringCollection IPv4SubnetList = new StringCollection();
        public StringCollection IPv6SubnetList = new StringCollection();
        public StringCollection IPGatewayList = new StringCollection();
        public StringCollection DNSAddressList = new StringCollection();
        /// <summary>
        /// Gets a single 1 when WMI reports no gateway metrics for the matched adapter.
        /// </summary>
        public List<ushort> GatewayCostMetricList = new List<ushort>();
        public bool DHCPEnabled;
        public bool IPIsEnabled;
        public String MACAddress;
        public UInt32 Index;
        public UInt32 InterfaceIndex;
        public UInt32 IPConnectionMetric;
        public String Description;
        public String DHCPServer;
        public String DHCPLeaseObtained;
        public String DHCPLeaseExpires;
        public String ServiceName;
        public String SettingID;
        public String DNSDomain;
        public String DNSHostName;

        #endregion

        #region private
        /// <summary>
        /// When true, adapters with ipEnabled false are skipped. Only the two-argument constructor
        /// changes it.
        /// </summary>
        private bool myIPEnabledOnly = true;
        private String myInterfaceCaption;
        private String[] myIPAddresses;
        private String[] myIPSubnets;
        private String[] myIPGateways;
        private String[] myDNSAddresses;
        private UInt16[] myGatewayCostMetrics;
        #endregion

        public WMINetworkInterface(string InterfaceCaption)
        {
            myInterfaceCaption = InterfaceCaption;
            GetInterfaceInformation();
        }

        /// <summary>
        /// Passing false also searches adapters that are not IP-enabled.
        /// </summary>
        public WMINetworkInterface(string InterfaceCaption, bool IPEnabled)
        {
            myInterfaceCaption = InterfaceCaption;
            myIPEnabledOnly = IPEnabled;
            GetInterfaceInformation();
        }

        private void GetInterfaceInformation()
        {
            ManagementClass myMGMT = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection myCOL = myMGMT.GetInstances();

            foreach (ManagementObject objMO in myCOL)
            {
                // ipEnabled is cast outside the try below, so an exception there ends the lookup
                // and reaches the caller.
                if (!myIPEnabledOnly || (bool)objMO["ipEnabled"])
                {

                    try
                    {
                        // Exact string comparison. If several adapters share the caption, each
                        // one's arrays are appended to the same lists, and later scalars overwrite
                        // earlier ones.
                        if ((String)objMO["Caption"] == myInterfaceCaption)
                        {
                            IPIsEnabled = (bool)objMO["ipEnabled"];
                            Index = (UInt32)objMO["Index"];
                            DHCPEnabled = (bool)objMO["DHCPEnabled"];
                            MACAddress = (String)objMO["MACAddress"];
                            Description = (String)objMO["Description"];
                            DHCPServer = (String)objMO["DHCPServer"];
                            DHCPLeaseObtained = (String)objMO["DHCPLeaseObtained"];
                            DHCPLeaseExpires = (String)objMO["DHCPLeaseExpires"];
                            ServiceName = (String)objMO["ServiceName"];
                            SettingID = (String)objMO["SettingID"];
                            DNSDomain = (String)objMO["DNSDomain"];
                            DNSHostName = (String)objMO["DNSHostName"];

                            // IPConnectionMetric is only read for IP-enabled adapters and
                            // otherwise stays zero.
                            if (IPIsEnabled)
                            {
                                IPConnectionMetric = (UInt32)objMO["IPConnectionMetric"];
                            }
                            if ((myIPAddresses = (String[])objMO["IPAddress"]) != null)
                            {
                                foreach (String ip in myIPAddresses)
                                {
                                    IPAddressList.Add(ip);
                                    // Sorted by character: text with a '.' goes to the IPv4 list
                                    // and text with a ':' goes to the IPv6 list. An IPv4-mapped
                                    // IPv6 string containing both lands in both lists.
                                    if (ip.Contains('.'))
                                    {
                                        IPv4AddressList.Add(ip);
                                    }

                                    if (ip.Contains(':'))
                                    {
                                        IPv6AddressList.Add(ip);
                                    }

                                }
                            }
                            else
                            {
                                // A null property adds one empty string, so the combined list is
                                // never empty for a matched adapter. The IPv4 and IPv6 lists get
                                // nothing in that case.
                                IPAddressList.Add(string.Empty);
                            }
                            if ((myIPSubnets = (String[])objMO["IPSubnet"]) != null)
                            {
                                foreach (String subnet in myIPSubnets)
                                {
                                    IPSubnetList.Add(subnet);
                                    // Subnets with a '.' are IPv4 masks. Anything else, such as an
                                    // IPv6 prefix length like "64", goes to the IPv6 list.
                                    if (subnet.Contains('.'))
                                    { IPv4SubnetList.Add(subnet); }
                                    else { IPv6SubnetList.Add(subnet); }
                                }
                            }
                            else
                            {
                                IPSubnetList.Add(string.Empty);
                            }

                            if ((myIPGateways = (String[])objMO["DefaultIPGateway"]) != null)
                            {
                                foreach (String gateway in myIPGateways)
                                {
                                    IPGatewayList.Add(gateway);

                                }
                            }
                            else
                            {
                                IPGatewayList.Add(string.Empty);
                            }
                            if ((myDNSAddresses = (String[])objMO["DNSServerSearchOrder"]) != null)
                            {
                                foreach (String dns in myDNSAddresses)
                                {
                                    DNSAddressList.Add(dns);

                                }
                            }
                            else
                            {
                                DNSAddressList.Add(string.Empty);
                            }

                            if ((myGatewayCostMetrics = (ushort[])objMO["GatewayCostMetric"]) != null)
                            {
                                foreach (ushort metric in myGatewayCostMetrics)
                                {
                                    GatewayCostMetricList.Add(metric);
                                }
                            }
                            else
                            {
                                GatewayCostMetricList.Add(1);
                            }
                            try
                            {

                                for (int i = 0; i < IPv4AddressList.Count; i++)
                                {
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(IPv4AddressList[i])
                                            && !string.IsNullOrEmpty(IPv4SubnetList[i]))
                                        {
                                            IPv4NetworkList.Add(IPv4AddressList[i] + " " + IPv4SubnetList[i]);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        myErrorMsg = e.Message;
                                        myError = true;
                                    }
                                }
                                // IPv6 pairs are joined with a slash, so "fe80::1" with "64"
                                // becomes "fe80::1/64". The same by-position pairing and error
                                // recording apply.
                                for (int i = 0; i < IPv6AddressList.Count; i++)
                                {
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(IPv6AddressList[i]) && !string.IsNullOrEmpty(IPv6SubnetList[i]))
                                        {
                                            IPv6NetworkList.Add(IPv6AddressList[i] + "/" + IPv6SubnetList[i]);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        myErrorMsg = e.Message;
                                        myError = true;
                                    }
                                }

                            }
                            catch (Exception e)
                            {
                                myErrorMsg = e.Message;
                                myError = true;
                            }
                        }
                    }
#pragma warning disable RECS0022
                    catch (Exception e)
#pragma warning restore RECS0022
                    {
                        // Any failure while copying a matched adapter's properties stops
                        // processing that adapter and leaves its lists partly filled. The failure
                        // is recorded rather than thrown.
                        myErrorMsg = e.Message;
                        myError = true;
                    }
                }
                // Each instance is disposed after it is checked, whether it matched or not. The
                // collection and class are disposed once the loop ends.
                objMO.Dispose();
            }
            myCOL.Dispose();
            myMGMT.Dispose();
        }
    }
}
