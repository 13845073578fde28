// Stand-in for Windows Management Instrumentation (System.Management): the members the program
// calls, with Win32_NetworkAdapterConfiguration and Win32_NetworkAdapter instances drawn from the
// simulated host of the IP Helper stand-in, whose methods change that host and answer WMI codes.
namespace System.Management
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Net;
    using StandIn;

    public class InvokeMethodOptions
    {
    }

    /// <summary>The stand-in holds nothing to release, so Dispose does nothing.</summary>
    public class ManagementBaseObject : IDisposable
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Null for a property the instance does not have.</summary>
        public object this[string propertyName]
        {
            // Unlike System.Management, which throws a ManagementException for a property the
            // object lacks, the getter gives null and the setter accepts any name.
            get { object value; return properties.TryGetValue(propertyName, out value) ? value : null; }
            set { properties[propertyName] = value; }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> instances;

        internal ManagementObjectCollection(List<ManagementObject> instances)
        {
            this.instances = instances;
        }

        public IEnumerator GetEnumerator()
        {
            return instances.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementClass : IDisposable
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            List<ManagementObject> instances = new List<ManagementObject>();
            // Class names match only exactly, and any other class yields an empty collection,
            // whereas WMI matches class names without regard to case and fails on an unknown
            // class.
            if (className == "Win32_NetworkAdapterConfiguration" || className == "Win32_NetworkAdapter")
            {
                foreach (HostState.Adapter adapter in HostState.GetAdapters())
                {
                    instances.Add(new ManagementObject(className, adapter));
                }
            }
            return new ManagementObjectCollection(instances);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        private const uint Done = 0, InvalidSubnetMask = 66, InvalidParameter = 68, TooManyGateways = 69, InvalidAddress = 70,
            InvalidGateway = 71, UnknownFailure = 65, NotEnabled = 84, AlreadyExists = 93, NotSupported = 64, DhcpNotEnabled = 100;

        private readonly uint index;

        internal ManagementObject(string className, HostState.Adapter adapter)
        {
            index = adapter.Index;
            this["Index"] = adapter.Index;
            this["InterfaceIndex"] = adapter.Index;
            this["Caption"] = "[" + adapter.Index.ToString("D8") + "] " + adapter.Name;
            this["Description"] = adapter.Name;
            this["MACAddress"] = adapter.Mac.Length > 0 ? adapter.Mac : null;
            if (className == "Win32_NetworkAdapter")
            {
                this["NetConnectionID"] = adapter.Name;
                this["NetEnabled"] = adapter.Enabled;
                return;
            }
            List<string> addresses = new List<string>(), masks = new List<string>();
            foreach (HostState.AddrString address in adapter.Addresses)
            {
                addresses.Add(address.IpAddress);
                masks.Add(address.IpMask);
            }
            this["ipEnabled"] = adapter.Enabled;
            this["DHCPEnabled"] = adapter.Dhcp;
            this["IPAddress"] = addresses.Count > 0 ? addresses.ToArray() : null;
            this["IPSubnet"] = masks.Count > 0 ? masks.ToArray() : null;
            this["DefaultIPGateway"] = adapter.Gateways.Count > 0 ? adapter.Gateways.ToArray() : null;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            // The method name is ignored and the object starts empty, whereas System.Management
            // returns the method's declared input parameters.
            return new ManagementBaseObject();
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            ManagementBaseObject result = new ManagementBaseObject();
            result["returnValue"] = Invoke(methodName, inParameters ?? new ManagementBaseObject());
            return result;
        }

        private HostState.Adapter Current()
        {
            return HostState.GetAdapters().Find(a => a.Index == index);
        }

        private static bool TryParseUnicast(string text, out IPAddress address)
        {
            if (!IPAddress.TryParse(text ?? string.Empty, out address) || text.Split('.').Length != 4) return false;
            byte first = address.GetAddressBytes()[0];
            return first != 0 && first != 127 && first < 224;
        }

        private static bool TryParseMask(string text, out uint mask)
        {
            IPAddress address;
            mask = 0;
            if (!IPAddress.TryParse(text ?? string.Empty, out address) || text.Split('.').Length != 4) return false;
            mask = (uint)IPAddress.NetworkToHostOrder((int)HostState.ToRaw(address));
            return mask != 0 && (~mask & (~mask + 1)) == 0;
        }

        private uint Invoke(string methodName, ManagementBaseObject args)
        {
            HostState.Adapter adapter = Current();
            if (adapter == null) return UnknownFailure;
            // Methods are not kept apart by class: Enable and Disable also run on configuration
            // instances, and EnableStatic runs on adapter instances, while in WMI each belongs to
            // one class.
            switch (methodName)
            {
                case "Enable":
                case "Disable":
                    HostState.StandInAdapterFlags(index, 2, methodName == "Enable" ? 2 : 0);
                    return Done;
                case "EnableStatic":
                    return adapter.Enabled ? EnableStatic(adapter, args["IPAddress"] as string[], args["SubnetMask"] as string[]) : NotEnabled;
                case "SetGateways":
                    return adapter.Enabled ? SetGateways(adapter, args["DefaultIPGateway"] as string[], args["GatewayCostMetric"] as ushort[]) : NotEnabled;
                case "SetDNSServerSearchOrder":
                    IPAddress server;
                    // The servers are only checked and never stored, so unlike WMI no instance
                    // shows a DNSServerSearchOrder afterwards.
                    foreach (string text in (args["DNSServerSearchOrder"] as string[]) ?? new string[0])
                    {
                        if (!TryParseUnicast(text, out server)) return InvalidAddress;
                    }
                    return Done;
                case "EnableDHCP":
                    if (!adapter.Enabled) return NotEnabled;
                    HostState.StandInAdapterFlags(index, 1, 1);
                    return Done;
                case "ReleaseDHCPLease":
                    // Success comes back without anything being released; the adapter keeps its
                    // addresses and its DHCP flag.
                    return adapter.Dhcp ? Done : DhcpNotEnabled;
                case "RenewDHCPLease":
                    if (!adapter.Dhcp) return DhcpNotEnabled;
                    HostState.StandInAdapterFlags(index, 1, 1);
                    return Done;
                default:
                    // An unknown method gives code 64 here, where System.Management throws a
                    // ManagementException.
                    return NotSupported;
            }
        }

        /// <summary>
        /// Checks every address and mask before it replaces the adapter's addresses and turns DHCP
        /// off.
        /// </summary>
        private uint EnableStatic(HostState.Adapter adapter, string[] addresses, string[] masks)
        {
            if (addresses == null || masks == null || addresses.Length == 0 || addresses.Length != masks.Length) return InvalidParameter;
            List<HostState.Adapter> all = HostState.GetAdapters();
            for (int i = 0; i < addresses.Length; i++)
            {
                IPAddress address;
                uint mask;
                if (!TryParseUnicast(addresses[i], out address)) return InvalidAddress;
                if (!TryParseMask(masks[i], out mask)) return InvalidSubnetMask;
                uint host = (uint)IPAddress.NetworkToHostOrder((int)HostState.ToRaw(address));
                if (mask != 0xFFFFFFFF && ((host & ~mask) == 0 || (host | mask) == 0xFFFFFFFF)) return InvalidAddress;
                foreach (HostState.Adapter other in all)
                {
                    if (other.Index != adapter.Index && other.Addresses.Exists(a => a.IpAddress == address.ToString())) return AlreadyExists;
                }
            }
            foreach (HostState.AddrString old in adapter.Addresses)
            {
                HostState.DeleteIPAddress(old.Context);
            }
            for (int i = 0; i < addresses.Length; i++)
            {
                uint context, instance;
                if (HostState.AddIPAddress(HostState.ToRaw(IPAddress.Parse(addresses[i])), HostState.ToRaw(IPAddress.Parse(masks[i])), index, out context, out instance) != 0)
                {
                    return UnknownFailure;
                }
            }
            HostState.StandInAdapterFlags(index, 1, 0);
            return Done;
        }

        /// <summary>
        /// Each gateway must lie in one of the adapter's networks; they replace its default routes.
        /// </summary>
        private uint SetGateways(HostState.Adapter adapter, string[] gateways, ushort[] metrics)
        {
            gateways = gateways ?? new string[0];
            if (gateways.Length > 5) return TooManyGateways;
            foreach (string text in gateways)
            {
                IPAddress gateway;
                if (!TryParseUnicast(text, out gateway) || HostState.FindAdapterFor(new List<HostState.Adapter>() { adapter }, gateway) == null) return InvalidGateway;
            }
            foreach (string old in adapter.Gateways)
            {
                HostState.ForwardRow row = new HostState.ForwardRow() { NextHop = HostState.ToRaw(IPAddress.Parse(old)), IfIndex = index };
                HostState.DeleteIpForwardEntry(ref row);
            }
            for (int i = 0; i < gateways.Length; i++)
            {
                ushort metric = metrics != null && i < metrics.Length ? metrics[i] : (ushort)1;
                HostState.ForwardRow row = new HostState.ForwardRow() { NextHop = HostState.ToRaw(IPAddress.Parse(gateways[i])), IfIndex = index, Type = 4, Proto = 3, Metric1 = metric };
                if (HostState.CreateIpForwardEntry(ref row) != 0) return UnknownFailure;
            }
            return Done;
        }
    }
}
