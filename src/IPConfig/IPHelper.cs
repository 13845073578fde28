/*
 * Wraps Windows IP Helper API calls that read and change the host's IP configuration: adapter
 * details, IPv4 addresses, the routing table, and adding, deleting or renewing addresses. Most
 * readers follow one pattern. They call the native function once to learn the buffer size,
 * allocate unmanaged memory, call it again, copy structures out with Marshal.PtrToStructure, then
 * free the buffer. MyGetIpv4AddrTable fills the shared IPAddressList, which GetIPAddressListString
 * then formats, so MyGetIpv4AddrTable must run first. AddIPAddress and DeleteIPAddress leave the
 * text of the last Win32 error in errMsg.
 */
namespace IPConfig
{
    #region using directives
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Net;
    using meldetra;
    #endregion

    internal class IPHelper
    {
        #region public
        /// <summary>
        /// Bit flags for the Flags argument of GetIPAddressListString. They can be combined with |,
        /// so 0x0003 skips both loopback and all-zero addresses.
        /// </summary>
        public const int IP_IGNORELOCALHOST = 0x0001;
        public const int IP_IGNOREZEROIP = 0x0002;

        /// <summary>
        /// Set by AddIPAddress and DeleteIPAddress to the text of the thread's last Win32 error
        /// after the native call, whatever that call returned. It stays null until one of them
        /// runs.
        /// </summary>
        public string errMsg = null;
        /// <summary>
        /// Holds dotted IPv4 strings. MyGetIpv4AddrTable clears and refills it, and
        /// GetIPAddressListString reads it.
        /// </summary>
        public StringCollection IPAddressList = new StringCollection();
        #endregion

        #region private
        private String myIPListString = null;
        /// <summary>
        /// Buffer size and unmanaged buffer used by MyGetIpv4AddrTable. nBufSize is filled by its
        /// sizing call, and pBuf is freed again before that method returns.
        /// </summary>
        private int nBufSize = 0;
        private IntPtr pBuf = IntPtr.Zero;
        private IntPtr pArray = IntPtr.Zero;
        #endregion

        #region Imports
        [DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int myGetAdaptersInfo(IntPtr pAdapterInfo, ref int pOutBufLen);

        /// <summary>
        /// Declared to return the ERROR enum, so callers compare against ERROR_BUFFER_OVERFLOW and
        /// zero directly.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersAddresses", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern ERROR myGetAdaptersAddresses(UInt32 Family, UInt32 Flags, IntPtr Reserved, IntPtr pAdapterAddresses, ref UInt32 pOutBufLen);

        [DllImport("iphlpapi.dll", EntryPoint = "GetIpAddrTable", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int myGetIpAddrTable(IntPtr pIpAddrTable, ref int pdwSize, bool bOrder);

        [DllImport("iphlpapi.dll", EntryPoint = "AddIPAddress", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int myAddIPAddress(uint Address, uint IpMask, int IfIndex, ref UInt64 NTEContext, ref UInt64 NTEInstance);

        [DllImport("iphlpapi.dll", EntryPoint = "DeleteIPAddress", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int myDeleteIPAddress(UInt32 NTEContext);

        [DllImport("iphlpapi", EntryPoint = "GetIpForwardTable", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int myGetIpForwardTable(IntPtr pIpForwardTable, ref int pdwSize, bool bOrder);

        [DllImport("iphlpapi", EntryPoint = "CreateIpForwardEntry", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int myCreateIpForwardEntry(IntPtr pRoute);

        [DllImport("iphlpapi", EntryPoint = "DeleteIpForwardEntry", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int myDeleteIpForwardEntry(ref IPFORWARDROW pRoute);

        [DllImport("iphlpapi", EntryPoint = "IpRenewAddress", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int myIpRenewAddress(ref IP_ADAPTER_INDEX_MAP adapterInfo);
        #endregion



        /// <summary>
        /// Maps a route code to a display label. Any value other than 3, 4 or 5 gives "Other".
        /// </summary>
        public string ipForwardTypeToString(UInt32 proto)
        {
            switch (proto)
            {
                case 3: return "Local";          // The local interface
				case 4: return "NetMgmt";        // A remote network
				case 5: return "ICMP";           // A host as a result of an ICMP re-direct
				default: return "Other";
            }
        }

        /// <summary>
        /// Passes the row by reference straight to the native call and returns its status
        /// unchanged, with zero meaning success. errMsg is not touched.
        /// </summary>
        public int DeleteIpForwardEntry(ref IPFORWARDROW ipRoute)
        {
            return myDeleteIpForwardEntry(ref ipRoute);
        }

        /// <summary>
        /// Builds an adapter index map from the caller's index and name and asks the system to
        /// renew that adapter's address. The native status code is not returned to the caller.
        /// </summary>
        public void RenewIPAddress(int index, string name)
        {
            IP_ADAPTER_INDEX_MAP info = new IP_ADAPTER_INDEX_MAP();
            info.Index = index;
            info.AdapterName = name;
            myIpRenewAddress(ref info);
        }

        /// <summary>
        /// Appends to myList rather than replacing it, so a list that already holds rows gets the
        /// routes added after them.
        /// </summary>
        public void GetIPForwardTable(ref List<IPFORWARDROW> myList)
        {
            int bytesNeeded = 0;
            IntPtr buffer = IntPtr.Zero;
            // The first call, with a null buffer, only writes the required size into bytesNeeded.
            // The second call fills the buffer allocated from that size.
            myGetIpForwardTable(buffer, ref bytesNeeded, true);
            buffer = Marshal.AllocHGlobal(bytesNeeded);
            myGetIpForwardTable(buffer, ref bytesNeeded, true);
            // ReadIPForwardTable copies every row into a managed array, which is why the unmanaged
            // buffer can be freed before the rows are appended.
            IP_FORWARD_TABLE ipTable = ReadIPForwardTable(buffer);
            Marshal.FreeHGlobal(buffer);

            for (int i = 0;
#pragma warning disable RECS0124
                      i < (long)ipTable.Size;
#pragma warning restore RECS0124
                      i++)
            {
                myList.Add(ipTable.Table[i]);
            }
        }

        /// <summary>
        /// Reads one IPv4 address per adapter, taken from the first unicast entry of each adapter
        /// in the linked list, and appends it to ipAddrList. Nothing is added unless the sizing
        /// call reports ERROR_BUFFER_OVERFLOW.
        /// </summary>
        public void GetIPAddresses(ref IList<IPAddress> ipAddrList)
        {
            UInt32 buflen = 0;
            // Sizing call. With a null buffer and zero length, the native function reports the
            // needed length in buflen.
            ERROR stat = myGetAdaptersAddresses((UInt32)FAMILY.AF_UNSPEC, (UInt32)FLAGS.GAA_FLAG_INCLUDE_ALL_INTERFACES, IntPtr.Zero, IntPtr.Zero, ref buflen);
            if (ERROR.ERROR_BUFFER_OVERFLOW == stat)
            {
                var bufferAddresses = Marshal.AllocHGlobal((int) buflen);
                try
                {
                    // The filling call asks for AF_INET only, so every sockaddr read below is an
                    // IPv4 one.
                    stat = myGetAdaptersAddresses((UInt32) FAMILY.AF_INET, 0, IntPtr.Zero, bufferAddresses, ref buflen);
                    if (0 == (uint) stat)
                    {
                        var addrResultPtr = bufferAddresses;
                        while (IntPtr.Zero != addrResultPtr)
                        {
                            var addrResult =
                                (IP_ADAPTER_ADDRESSES)
                                    Marshal.PtrToStructure(addrResultPtr, typeof (IP_ADAPTER_ADDRESSES));

                            if (IntPtr.Zero != addrResult.FirstUnicastAddress)
                            {
                                var unicastResult =
                                    (IP_ADAPTER_UNICAST_ADDRESS)
                                        Marshal.PtrToStructure(addrResult.FirstUnicastAddress,
                                            typeof (IP_ADAPTER_UNICAST_ADDRESS));

                                if (IntPtr.Zero != unicastResult.Address.lpSockAddr)
                                {
                                    var saddr =
                                        (SOCKADDR)
                                            Marshal.PtrToStructure(unicastResult.Address.lpSockAddr, typeof (SOCKADDR));
                                    // In an IPv4 sockaddr, sa_data holds the 2-byte port followed
                                    // by the 4-byte address. Skipping 2 and taking 4 therefore
                                    // yields the address bytes in network order, so {192,168,0,10}
                                    // becomes 192.168.0.10.
                                    var bs = saddr.sa_data.Skip(2).Take(4).ToArray();
                                    var ip = new IPAddress(bs);
                                    ipAddrList.Add(ip);
                                }
                            }

                            // Next is zero on the last adapter, which ends the loop.
                            addrResultPtr = addrResult.Next;
                        }
                    }
                }
                finally
                {
                    // Freed in finally so the buffer is released even if marshalling throws.
                    Marshal.FreeHGlobal(bufferAddresses);
                }

            }
        }

        /// <summary>
        /// Finds the adapter whose AdapterName equals the one already in infoBlock and overwrites
        /// infoBlock with its details plus flattened address and gateway lists. Throws
        /// InvalidOperationException when the native call fails.
        /// </summary>
        public void GetAdaptersInfo(ref IP_ADAPTER_INFO_EX infoBlock)
        {
            String originalName = infoBlock.adapterInfo.AdapterName;
            // Starts with room for one adapter. If that is too small, the call returns
            // ERROR_BUFFER_OVERFLOW with the needed size in structSize, and the buffer is regrown
            // once.
            int structSize = Marshal.SizeOf(typeof (IP_ADAPTER_INFO));
            IntPtr ptr = Marshal.AllocHGlobal(new IntPtr(structSize));
            int result = myGetAdaptersInfo(ptr, ref structSize);
            if (result == (int) ERROR.ERROR_BUFFER_OVERFLOW)
            {
                ptr = Marshal.ReAllocHGlobal(ptr, new IntPtr(structSize));
                result = myGetAdaptersInfo(ptr, ref structSize);
            }

            if (result == 0)
            {
                IntPtr ptrCurrent = ptr;
                do
                {
                    IP_ADAPTER_INFO info = (IP_ADAPTER_INFO)
                                           Marshal.PtrToStructure(ptrCurrent, typeof(IP_ADAPTER_INFO));
                    // infoBlock is overwritten for every adapter visited, so if no name matches it
                    // ends up holding the last adapter in the list.
                    infoBlock.adapterInfo = info;
                    ptrCurrent = info.Next;

                    // Cleared on each pass so the lists only describe the adapter currently held
                    // in adapterInfo.
                    infoBlock.IpAddressList2.Clear();
                    infoBlock.GatewayList2.Clear();
                    // The first address and gateway are embedded in the adapter structure itself.
                    // Only the entries after them are reached through Next pointers.
                    infoBlock.IpAddressList2.Add(info.IpAddressList);
                    infoBlock.GatewayList2.Add(info.GatewayList);

                    IntPtr localPtr = info.IpAddressList.Next;

                    while (localPtr != IntPtr.Zero)
                    {
                        IP_ADDR_STRING adr = (IP_ADDR_STRING)Marshal.PtrToStructure(localPtr, typeof(IP_ADDR_STRING));
                        infoBlock.IpAddressList2.Add(adr);
                        localPtr = adr.Next;
                    }

                    localPtr = info.GatewayList.Next;

                    while (localPtr != IntPtr.Zero)
                    {
                        IP_ADDR_STRING gateway = (IP_ADDR_STRING)Marshal.PtrToStructure(localPtr, typeof(IP_ADDR_STRING));
                        infoBlock.GatewayList2.Add(gateway);
                        localPtr = gateway.Next;
                    }

                }
                while ((!originalName.Equals(infoBlock.adapterInfo.AdapterName)) && (ptrCurrent != IntPtr.Zero));

                Marshal.FreeHGlobal(ptr);
            }
            else
            {
                Marshal.FreeHGlobal(ptr);
                throw new InvalidOperationException("GetAdaptersInfo failed: " + result);
            }

        }


        /// <summary>
        /// Parses both strings with IPAddress.Parse, which throws FormatException on bad text
        /// before any native call. Returns the native status code, with zero meaning success.
        /// </summary>
        public int AddIPAddress(String IPAddress, String SubnetMask, int ifIndex)
        {
            System.Net.IPAddress myIP
                = System.Net.IPAddress.Parse(IPAddress);
            System.Net.IPAddress mySubnetMask
                = System.Net.IPAddress.Parse(SubnetMask);
            UInt64 NTEContext = 0;
            UInt64 NTEInstance = 0;


            int retVal = myAddIPAddress(BitConverter.ToUInt32(myIP.GetAddressBytes(), 0),
                BitConverter.ToUInt32(mySubnetMask.GetAddressBytes(), 0),
                ifIndex,
                ref NTEContext,
                ref NTEInstance);

            // The message is taken from the last Win32 error regardless of retVal, so retVal, not
            // errMsg, tells whether the call succeeded.
            errMsg = new Win32Exception(Marshal.GetLastWin32Error()).Message;

            return retVal;


        }

        /// <summary>
        /// NTEContext identifies an address added earlier through AddIPAddress. Returns the native
        /// status and sets errMsg in the same way.
        /// </summary>
        public int DeleteIPAddress(UInt32 NTEContext)
        {
            int retVal = myDeleteIPAddress(NTEContext);
            errMsg = new Win32Exception(Marshal.GetLastWin32Error()).Message;
            return retVal;
        }

        public string GetIPAddressListString(int Flags)
        {
            myIPListString = string.Empty;
            for (int counter = 0; counter < IPAddressList.Count; counter++)
            {
                if (!((Flags & IP_IGNOREZEROIP) != 0 && IPAddressList[counter].Equals("0.0.0.0"))
                    && !((Flags & IP_IGNORELOCALHOST) != 0 && IPAddressList[counter].Equals("127.0.0.1")))
                {
                    myIPListString += (IPAddressList[counter] + " | ");
                }

            }

            // Drops the trailing three-character separator. An empty or fully filtered list
            // returns string.Empty.
            if (myIPListString.Length > 0)
            {
                myIPListString = myIPListString.Substring(0, myIPListString.Length - 3);
            }

            return myIPListString;
        }

        /// <summary>
        /// Rebuilds IPAddressList from the system IPv4 address table. It throws Win32Exception if
        /// the filling call fails, and the buffer is still freed.
        /// </summary>
        public void MyGetIpv4AddrTable()
        {
            // Sizing call with no buffer. Only the size written into nBufSize is used.
            myGetIpAddrTable(IntPtr.Zero, ref nBufSize, false);
            pBuf = Marshal.AllocHGlobal(nBufSize);
            IPAddressList.Clear();
            try
            {
                int Errval = myGetIpAddrTable(pBuf, ref nBufSize, false);

                // Check for error
                if (Errval != 0)
                    throw (new Win32Exception(Errval));

                // Get number of entries in table.
                var rowSize = Marshal.SizeOf(typeof(MIB_IPADDRROW)); // one row
                // The table begins with a 4-byte entry count, and the rows follow immediately,
                // each rowSize bytes long. Row i therefore sits at pBuf + 4 + i*rowSize.
                var nEntries = Marshal.ReadInt32(pBuf);
                var startAddress = pBuf.ToInt64() + 4;

                //unmarshall the result to a List of MIB_IPADDRROW structures

                for (int i = 0; i < nEntries; i++)
                {
                    // Read in one row at a time
#pragma warning disable RECS0133
                    var rowPtr = new IntPtr(startAddress + (i * rowSize));
#pragma warning restore RECS0133
                    MIB_IPADDRROW myMIB = (MIB_IPADDRROW)
                    Marshal.PtrToStructure(rowPtr, typeof(MIB_IPADDRROW));
                    // The row's address is converted from network to host byte order before it is
                    // passed to pkIPAddress, whose ToString result is stored.
                    int IPAddressVal = System.Net.IPAddress.NetworkToHostOrder(myMIB._address);
                    pkIPAddress myIP = new pkIPAddress(IPAddressVal);
                    IPAddressList.Add(myIP.ToString());
                }
            }
            finally
            {
                if (pBuf != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pBuf);
                }
            }


        }


        /// <summary>
        /// Copies a native forward table into managed form. It reads the header for the row count,
        /// then marshals each row in turn into a new array assigned to Table.
        /// </summary>
        public static IP_FORWARD_TABLE ReadIPForwardTable(IntPtr tablePtr)
        {
            IP_FORWARD_TABLE table = (IP_FORWARD_TABLE)Marshal.PtrToStructure(
                tablePtr,
                typeof(IP_FORWARD_TABLE));

            IPFORWARDROW[] entry = new IPFORWARDROW[(long)table.Size];

            // Rows start right after the count field, so the first row's offset is the marshalled
            // size of Size. Each later row lies one IPFORWARDROW size further on.
            IntPtr rowPtr = new IntPtr(tablePtr.ToInt64() + Marshal.SizeOf(table.Size));
            for (int i = 0;
#pragma warning disable RECS0133
                     i < (long)table.Size; i++)
#pragma warning restore RECS0133
            {
                entry[i] = (IPFORWARDROW)Marshal.PtrToStructure(
                    rowPtr,
                    typeof(IPFORWARDROW));
                rowPtr = new IntPtr(rowPtr.ToInt64() + Marshal.SizeOf(typeof(IPFORWARDROW)));
            }

            table.Table = entry;
            return table;
        }
    }
}
