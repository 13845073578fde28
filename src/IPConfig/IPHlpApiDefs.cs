using System;
using System.Runtime.InteropServices;

namespace IPConfig {
    #region CONSTANTS

    #region GAA_FLAGS

    /// <summary>
    /// Flags controlling which information is returned for each adapter.
    /// </summary>
    internal enum FLAGS : uint {
        /// <summary>
        /// GAA_FLAG_SKIP_UNICAST
        /// </summary>
        GAA_FLAG_SKIP_UNICAST = 0x0001,
        /// <summary>
        /// GAA_FLAG_SKIP_ANYCAST
        /// </summary>
        GAA_FLAG_SKIP_ANYCAST = 0x0002,
        /// <summary>
        /// GAA_FLAG_SKIP_MULTICAST
        /// </summary>
        GAA_FLAG_SKIP_MULTICAST = 0x0004,
        /// <summary>
        /// GAA_FLAG_SKIP_DNS_SERVER
        /// </summary>
        GAA_FLAG_SKIP_DNS_SERVER = 0x0008,
        /// <summary>
        /// GAA_FLAG_INCLUDE_PREFIX
        /// </summary>
        GAA_FLAG_INCLUDE_PREFIX = 0x0010,
        /// <summary>
        /// GAA_FLAG_SKIP_FRIENDLY_NAME
        /// </summary>
        GAA_FLAG_SKIP_FRIENDLY_NAME = 0x0020,
        /// <summary>
        /// GAA_FLAG_INCLUDE_WINS_INFO
        /// </summary>
        GAA_FLAG_INCLUDE_WINS_INFO = 0x0040,
        /// <summary>
        /// GAA_FLAG_INCLUDE_GATEWAYS
        /// </summary>
        GAA_FLAG_INCLUDE_GATEWAYS = 0x0080,
        /// <summary>
        /// GAA_FLAG_INCLUDE_ALL_INTERFACES
        /// </summary>
        GAA_FLAG_INCLUDE_ALL_INTERFACES = 0x0100,
    }
    #endregion


    #region IF_OPER_STATUS

    /// <summary>
    /// Specifies the current operational state of a network interface.
    /// </summary>
    internal enum IF_OPER_STATUS : uint {
        /// <summary>The interface is ready to pass packets. </summary>
        IfOperStatusUp = 1,
        /// <summary>The interface cannot pass packets—for example, because the network cable is disconnected. </summary>
        IfOperStatusDown = 2,
        /// <summary>In testing mode—for example, the network administrator is testing the interface. No operational packets can be passed.</summary>
        IfOperStatusTesting = 3,
        /// <summary>The interface's current operational state is unknown. </summary>
        IfOperStatusUnknown = 4,
        /// <summary>The interface is in a pending state. It cannot pass packets entirely but undergoing a process of getting ready to be up and running.</summary>
        IfOperStatusDormant = 5,
        /// <summary>The interface is nonfunctional because of component sicknesses, is unplugged from the system, or is not connected. </summary>
        IfOperStatusNotPresent = 6,
        /// <summary>The interface cannot pass packets because a dependent layer with a lower index in the interface stack is not up and ready.</summary>
        IfOperStatusLowerLayerDown = 7,
    }

    #endregion

    #region FAMILY

    /// <summary>
    /// Values follow the Windows Winsock numbering, so AF_INET6 is 23 here and not the value other
    /// systems use. AF_UNSPEC asks the query for both IPv4 and IPv6 addresses.
    /// </summary>
    internal enum FAMILY : uint {
        AF_INET = 2,
        AF_INET6 = 23,
        AF_UNSPEC = 0x0000,
    }
    #endregion

    #region ERROR

    /// <summary>
    /// Win32 status codes returned by the adapter query, declared as uint to match its unsigned
    /// return value.
    /// </summary>
    internal enum ERROR : uint {
        ERROR_SUCCESS = 0x00,
        /// <summary>
        /// No adapters matched the requested family and flags; this means an empty list, not a
        /// failed call.
        /// </summary>
        ERROR_NO_DATA = 0xE8,
        /// <summary>
        /// The supplied buffer was too small. The call writes the needed size back, so the caller
        /// must allocate at least that much and call again.
        /// </summary>
        ERROR_BUFFER_OVERFLOW = 0x6F,
        ERROR_INVALID_PARAMETER = 0x57,
    }
    #endregion

    #endregion

    #region STRUCTURES

    /// <summary>
    /// One node of an address chain: the address and mask as dotted text, and the NTE context.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct IP_ADDR_STRING {
        public IntPtr Next;
        public IP_ADDRESS_STRING IpAddress;
        public IP_ADDRESS_STRING IpMask;
        public uint Context;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct IP_ADDRESS_STRING {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Address;
    }

    /// <summary>
    /// One adapter as GetAdaptersInfo returns it; the lease times are seconds since 1970 (UTC).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct IP_ADAPTER_INFO {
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
        public IP_ADDR_STRING IpAddressList;
        public IP_ADDR_STRING GatewayList;
        public IP_ADDR_STRING DhcpServer;
        public int HaveWins;
        public IP_ADDR_STRING PrimaryWinsServer;
        public IP_ADDR_STRING SecondaryWinsServer;
        public long LeaseObtained;
        public long LeaseExpires;
    }

    /// <summary>
    /// One row of GetIpAddrTable; address and mask are in network byte order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct MIB_IPADDRROW {
        public int _address;
        public int _index;
        public int _mask;
        public int _broadcastAddress;
        public int _reassemblySize;
        public ushort _unused1;
        public ushort _type;
    }

    /// <summary>
    /// One route; addresses are in network byte order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IPFORWARDROW {
        public uint dwForwardDest;
        public uint dwForwardMask;
        public uint dwForwardPolicy;
        public uint dwForwardNextHop;
        public uint dwForwardIfIndex;
        public uint dwForwardType;
        public uint dwForwardProto;
        public uint dwForwardAge;
        public uint dwForwardNextHopAS;
        public uint dwForwardMetric1;
        public uint dwForwardMetric2;
        public uint dwForwardMetric3;
        public uint dwForwardMetric4;
        public uint dwForwardMetric5;
    }

    /// <summary>
    /// The route count followed by the rows; ReadIPForwardTable reads the rows itself.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IP_FORWARD_TABLE {
        public uint Size;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public IPFORWARDROW[] Table;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct IP_ADAPTER_INDEX_MAP {
        public int Index;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string AdapterName;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SOCKADDR {
        public ushort sa_family;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public byte[] sa_data;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SOCKET_ADDRESS {
        public IntPtr lpSockAddr;
        public int iSockaddrLength;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct IP_ADAPTER_UNICAST_ADDRESS {
        public ulong Alignment;
        public IntPtr Next;
        public SOCKET_ADDRESS Address;
        public int PrefixOrigin;
        public int SuffixOrigin;
        public int DadState;
        public uint ValidLifetime;
        public uint PreferredLifetime;
        public uint LeaseLifetime;
    }

    /// <summary>
    /// The leading part of an adapter's entry from GetAdaptersAddresses, up to its state.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct IP_ADAPTER_ADDRESSES {
        public ulong Alignment;
        public IntPtr Next;
        public IntPtr AdapterName;
        public IntPtr FirstUnicastAddress;
        public IntPtr FirstAnycastAddress;
        public IntPtr FirstMulticastAddress;
        public IntPtr FirstDnsServerAddress;
        public IntPtr DnsSuffix;
        public IntPtr Description;
        public IntPtr FriendlyName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PhysicalAddress;
        public uint PhysicalAddressLength;
        public uint Flags;
        public uint Mtu;
        public uint IfType;
        public IF_OPER_STATUS OperStatus;
    }

    #endregion
    }
