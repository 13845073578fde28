// Part of the stand-ins for Windows (see README): the calls into the IP Helper stand-in
// (libiphlpapi.so) through which the WMI and route.exe stand-ins read and change the simulated host.
namespace StandIn
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Runtime.InteropServices;

    internal static class HostState
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct AddrString
        {
            public IntPtr Next;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IpAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IpMask;
            public uint Context;
        }

        /// <summary>
        /// Only the leading fields of the Windows IP_ADAPTER_INFO, up to GatewayList, are declared;
        /// the Windows structure goes on with the DHCP server, WINS and lease fields, which
        /// PtrToStructure leaves unread because it copies only this struct's size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct AdapterInfo
        {
            public IntPtr Next;
            public uint ComboIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string Description;
            public uint AddressLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Address;
            public uint Index;
            public uint Type;
            public uint DhcpEnabled;
            public IntPtr CurrentIpAddress;
            public AddrString IpAddressList;
            public AddrString GatewayList;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct ForwardRow
        {
            public uint Dest, Mask, Policy, NextHop, IfIndex, Type, Proto, Age, NextHopAS;
            public uint Metric1, Metric2, Metric3, Metric4, Metric5;
        }

        internal class Adapter
        {
            public uint Index;
            public string Name;
            /// <summary>Upper-case colon form, or empty.</summary>
            public string Mac;
            public bool Dhcp;
            public bool Enabled;
            public List<AddrString> Addresses = new List<AddrString>();
            public List<string> Gateways = new List<string>();
        }

        /// <summary>GetAdaptersInfo with the disabled adapters, which WMI lists too.</summary>
        [DllImport("iphlpapi", EntryPoint = "StandInAdaptersInfo")]
        private static extern int GetAdaptersInfo(IntPtr info, ref int size);

        [DllImport("iphlpapi")]
        private static extern int GetIpForwardTable(IntPtr table, ref int size, bool order);

        [DllImport("iphlpapi")]
        internal static extern int AddIPAddress(uint address, uint mask, uint index, out uint context, out uint instance);

        [DllImport("iphlpapi")]
        internal static extern int DeleteIPAddress(uint context);

        [DllImport("iphlpapi")]
        internal static extern int CreateIpForwardEntry(ref ForwardRow row);

        [DllImport("iphlpapi")]
        internal static extern int DeleteIpForwardEntry(ref ForwardRow row);

        /// <summary>Bit 0 DHCP, bit 1 enabled; sets the bits in mask from values.</summary>
        [DllImport("iphlpapi")]
        internal static extern int StandInAdapterFlags(uint index, int mask, int values);

        /// <summary>An address in network byte order, as the IP Helper functions take it.</summary>
        internal static uint ToRaw(IPAddress address)
        {
            return BitConverter.ToUInt32(address.GetAddressBytes(), 0);
        }

        private static List<AddrString> ReadChain(AddrString head)
        {
            List<AddrString> chain = new List<AddrString>() { head };
            for (IntPtr next = head.Next; next != IntPtr.Zero; next = chain[chain.Count - 1].Next)
            {
                chain.Add((AddrString)Marshal.PtrToStructure(next, typeof(AddrString)));
            }
            return chain;
        }

        internal static List<Adapter> GetAdapters()
        {
            List<Adapter> adapters = new List<Adapter>();
            int size = 0;
            GetAdaptersInfo(IntPtr.Zero, ref size);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                if (GetAdaptersInfo(buffer, ref size) != 0)
                {
                    return adapters;
                }
                for (IntPtr current = buffer; current != IntPtr.Zero;)
                {
                    AdapterInfo info = (AdapterInfo)Marshal.PtrToStructure(current, typeof(AdapterInfo));
                    Adapter adapter = new Adapter() { Index = info.Index, Name = info.AdapterName, Dhcp = info.DhcpEnabled != 0 };
                    adapter.Mac = BitConverter.ToString(info.Address, 0, (int)info.AddressLength).Replace('-', ':');
                    // Windows' GetAdaptersInfo reports no enabled state, so it is read from bit 1
                    // of StandInAdapterFlags, where a mask of 0 changes no bits.
                    adapter.Enabled = (StandInAdapterFlags(info.Index, 0, 0) & 2) != 0;
                    foreach (AddrString address in ReadChain(info.IpAddressList))
                    {
                        if (address.IpAddress != "0.0.0.0") adapter.Addresses.Add(address);
                    }
                    foreach (AddrString gateway in ReadChain(info.GatewayList))
                    {
                        if (gateway.IpAddress != "0.0.0.0") adapter.Gateways.Add(gateway.IpAddress);
                    }
                    adapters.Add(adapter);
                    current = info.Next;
                }
                return adapters;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        internal static List<ForwardRow> GetRoutes()
        {
            int size = 0;
            GetIpForwardTable(IntPtr.Zero, ref size, false);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                List<ForwardRow> routes = new List<ForwardRow>();
                if (GetIpForwardTable(buffer, ref size, false) == 0)
                {
                    int count = Marshal.ReadInt32(buffer);
                    for (int i = 0; i < count; i++)
                    {
                        routes.Add((ForwardRow)Marshal.PtrToStructure(buffer + 4 + i * Marshal.SizeOf(typeof(ForwardRow)), typeof(ForwardRow)));
                    }
                }
                return routes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>The adapter whose network holds the address, or null.</summary>
        internal static Adapter FindAdapterFor(List<Adapter> adapters, IPAddress address)
        {
            foreach (Adapter adapter in adapters)
            {
                foreach (AddrString own in adapter.Addresses)
                {
                    uint mask = ToRaw(IPAddress.Parse(own.IpMask));
                    if ((ToRaw(IPAddress.Parse(own.IpAddress)) & mask) == (ToRaw(address) & mask)) return adapter;
                }
            }
            return null;
        }
    }
}
