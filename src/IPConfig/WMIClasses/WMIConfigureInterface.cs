using System;
using System.Management;

namespace IPConfig.WMIClasses
{
    /// <summary>
    /// Configures the adapter named by the tree's caption (description, then the MAC in brackets)
    /// for a static address or for DHCP through Win32_NetworkAdapterConfiguration.
    /// </summary>
    public class WMIConfigureInterface : WMIErrorhandler
    {
        /// <summary>
        /// "Path, file or object not found": no IP-enabled adapter matches the caption.
        /// </summary>
        private const uint NotFound = 94;
        /// <summary>
        /// "Unknown failure": a call threw; ErrorMsg then holds the exception's message.
        /// </summary>
        private const uint UnknownFailure = 65;

        public string IPAddress;
        public string SubnetMask;
        public string DefaultIPGateway;
        public ushort GatewayCostMetric = 1;
        public string DNSServer;

        private string myInterfaceCaption;
        private uint myResult;

        public WMIConfigureInterface(string InterfaceCaption)
        {
            myInterfaceCaption = InterfaceSelectorForm.WithoutDefaultMark(InterfaceCaption);
        }

        /// <summary>
        /// The WMI return code: 0 when every call succeeded, else the first failing one.
        /// </summary>
        public uint Result
        {
            get { return myResult; }
        }

        /// <summary>
        /// Sets address and mask, then the gateway and the DNS server where they are given.
        /// </summary>
        public bool ReconfigureStatic()
        {
            return Reconfigure(true);
        }

        /// <summary>
        /// Lets the adapter obtain its address by DHCP and clears its DNS servers.
        /// </summary>
        public bool ReconfigureDHCP()
        {
            return Reconfigure(false);
        }

        private bool Reconfigure(bool isStatic)
        {
            try
            {
                ManagementObject configuration = FindConfiguration();
                if (configuration == null)
                {
                    myResult = NotFound;
                }
                else if (isStatic)
                {
                    myResult = Invoke(configuration, "EnableStatic", "IPAddress", new string[] { IPAddress }, "SubnetMask", new string[] { SubnetMask });
                    if (myResult == 0 && !string.IsNullOrEmpty((DefaultIPGateway ?? string.Empty).Trim()))
                    {
                        myResult = Invoke(configuration, "SetGateways", "DefaultIPGateway", new string[] { DefaultIPGateway.Trim() }, "GatewayCostMetric", new ushort[] { GatewayCostMetric });
                    }
                    if (myResult == 0 && !string.IsNullOrEmpty((DNSServer ?? string.Empty).Trim()))
                    {
                        myResult = Invoke(configuration, "SetDNSServerSearchOrder", "DNSServerSearchOrder", new string[] { DNSServer.Trim() });
                    }
                }
                else
                {
                    myResult = Invoke(configuration, "EnableDHCP");
                    if (myResult == 0)
                    {
                        myResult = Invoke(configuration, "SetDNSServerSearchOrder", "DNSServerSearchOrder", null);
                    }
                }
                if (myResult != 0)
                {
                    myErrorMsg = new WMIReturnMsg().ToMsg(myResult);
                }
            }
            catch (Exception e)
            {
                myResult = UnknownFailure;
                myErrorMsg = e.Message;
                myError = true;
            }
            return myResult == 0;
        }

        /// <summary>
        /// Finds the IP-enabled configuration the way WMIRenewDHCPLease does: the WMI caption
        /// without its first 11 characters lies in the description part of the tree's caption, and
        /// the MAC matches.
        /// </summary>
        private ManagementObject FindConfiguration()
        {
            ManagementClass myManagementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            FormatMAC MACFormat = new FormatMAC();
            string myColonFormat = MACFormat.ToColon(myInterfaceCaption.Substring(myInterfaceCaption.Length - 13, 12));
            string tmpIF = myInterfaceCaption.Substring(0, myInterfaceCaption.Length - 15);

            foreach (ManagementObject myManagementObject in myManagementClass.GetInstances())
            {
                string caption = (string)myManagementObject["Caption"];
                if ((bool)myManagementObject["ipEnabled"] && caption.Length > 11
                    && tmpIF.IndexOf(caption.Substring(11)) != -1 && myColonFormat.Equals(myManagementObject["MACAddress"]))
                {
                    return myManagementObject;
                }
            }
            return null;
        }

        private static uint Invoke(ManagementObject configuration, string method, params object[] namesAndValues)
        {
            ManagementBaseObject inputArgs = configuration.GetMethodParameters(method);
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                inputArgs[(string)namesAndValues[i]] = namesAndValues[i + 1];
            }
            return (uint)configuration.InvokeMethod(method, inputArgs, null)["returnValue"];
        }
    }
}
