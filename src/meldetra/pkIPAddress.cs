using System;
using System.Windows;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace meldetra
{
    // add functions from base class
    class pkIPAddress : pkIPBase
    {
        // returns it value is a valid ipv4 IP-Address or not
        public bool isValid {
            get {return myIsValid;}
        }

        IPAddress myIPAddress; // contains the ipv4 address
        bool myIsValid; // contains it the object is valid or not

        // test for netmask
        private bool testSubnetMask(UInt32 myTestIP)
        {
            bool zero = true; // stays true while no 1 bit is found below a 0 bit
            int j_counter = 0; // bit position counter
            // A mask fails on any 1 bit with a 0 bit directly above it, that is whenever the low
            // two bits read binary 01 at some shift. 31 shifts cover every adjacent pair, so
            // 0xFFFFFF00 passes, 0xFF00FF00 fails and 0 passes.
            while (j_counter++ < 31 && zero != false)
            {
                if (!(zero = ((myTestIP & 3) != 1))) break;
                myTestIP = myTestIP >> 1;
            }
            return zero;
        }

        // determine prefix from host order address
        private int toPrefix(UInt32 myTestIP)
        {
            // Counts leading 1 bits of a host-order value: 0xFFFFFF00 gives 24 and 0xFFFFFFFF
            // gives 32. It only means a prefix once testSubnetMask has passed.
            int prefix = 0;

            while ((myTestIP & 0x80000000) == 0x80000000)
            {
                prefix++;
                myTestIP <<= 1;
            }
            return prefix;
        }

        public pkIPAddress(byte[] address)
        {
            try
            {
                myIPAddress = new IPAddress(address);
                myIsValid = true;
            }
            catch
            {
                myIsValid = false;
            }
        }

        public pkIPAddress(byte prefix)
        {
            // Accepts 0 to 32. fromPrefix returns host order, and on little-endian hosts the swap
            // moves the first octet into the low byte that IPAddress(long) reads first, so 24
            // yields 255.255.255.0.
            if (prefix < 33)
            {
                int netmask = IPAddress.NetworkToHostOrder((int)(fromPrefix(prefix)));
                myIPAddress = new IPAddress((long)((UInt32)netmask));
                myIsValid = true;
            }
            else myIsValid = false;
        }

        public pkIPAddress(int newAddress)
        {
            // Expects the host-order form that ToInt32 returns, with the first octet in the top
            // byte, so new pkIPAddress(x.ToInt32()) gives back x.
            newAddress = IPAddress.NetworkToHostOrder(newAddress);
            myIPAddress = new IPAddress((long)((uint)newAddress));
            myIsValid = true;
        }

        public pkIPAddress(int newAddress, bool hostToNetworkOrder)
        {
            // Only a false flag swaps like pkIPAddress(int). With true the value reaches IPAddress
            // unchanged, so its low byte becomes the first octet.
            if (!hostToNetworkOrder)
                newAddress = IPAddress.NetworkToHostOrder(newAddress);
            myIPAddress = new IPAddress((long)((uint)newAddress));
            myIsValid = true;
        }

        public pkIPAddress(byte[] address, long scopeid)
        {
            try
            {
                myIPAddress = new IPAddress(address, scopeid);
                myIsValid = true;
            }
            catch
            {
                myIsValid = false;
            }
        }

        public pkIPAddress(string addressString)
        {
            // On failure TryParse leaves myIPAddress null, and ToInt32 and ToString then throw, so
            // check isValid first. An IPv6 address parses but is not valid here.
            myIsValid = IPAddress.TryParse(addressString, out myIPAddress) && myIPAddress.AddressFamily == AddressFamily.InterNetwork;
        }

        public pkIPAddress(pkIPAddress ipAddress)
        {
            myIPAddress = IPAddress.Parse(ipAddress.ToString());
            myIsValid = ipAddress.isValid;
        }

        public pkIPAddress(IPAddress ipAddress)
        {
            myIPAddress = new IPAddress(ipAddress.GetAddressBytes());
            myIsValid = true;
        }

        #region operator definition
        // define operator +
        public static pkIPAddress operator +(pkIPAddress a, pkIPAddress b)
        {
            return new pkIPAddress(a.ToInt32() + b.ToInt32());
        }
        // define operator &
        public static pkIPAddress operator &(pkIPAddress a, pkIPAddress b)
        {
            return new pkIPAddress(a.ToInt32() & b.ToInt32());
        }
        // define operator ==
        public static bool operator ==(pkIPAddress a, pkIPAddress b)
        {
            // Equality is by the 32-bit value, the same as Equals and GetHashCode; null equals only null.
            return Equals(a, b);
        }
        //define operator !=
        public static bool operator !=(pkIPAddress a, pkIPAddress b)
        {
            return !Equals(a, b);
        }

        //Needs to be overloaded in order to compare objects by value
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            pkIPAddress other = (pkIPAddress)obj;
            return this.ToInt32() == other.ToInt32();
        }

        public override int GetHashCode()
        {
            return this.ToInt32().GetHashCode();
        }

        #endregion

        public Int32 ToInt32()
        {
            return IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));
        }

        public override string ToString()
        {
            return myIPAddress.ToString();
        }

        public int ToPrefix()
        {
           
            // A non-contiguous mask also yields 0, the same as 0.0.0.0.
            UInt32 myTestIP = (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));

            // if mask is valid return prefix value else 0
            if (testSubnetMask(myTestIP)) return toPrefix(myTestIP);
            else return 0;
        }

        //returns the address expressed as a wildcard mask 
        //in order to allow security operations (add network to ACL, OSPF authentication...)
        public pkIPAddress ToWildcardMask()
        {
            int testIP = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));
            return new pkIPAddress(~testIP);// note the NOT (tilde not minus)
        }

        //returns true if the object is a subnet mask of at least /8
        public bool IsSubnetMask()
        {
            if (!isValid)
                return false;

            // Values at or above 0xff000000 start with octet 255, so only prefixes 8 to 32 pass.
            UInt32 myTestIP = (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));

            // it has to be a valid mask and has to start with 255.x.x.x
            return ((myTestIP >= 0xff000000) && this.testSubnetMask(myTestIP));
        }

        //returns true if the object is a netmask 
        public bool IsMask()
        {
            if (!isValid)
                return false;

            UInt32 myTestIP = (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));

            return (testSubnetMask(myTestIP));
        }

        //returns true if the object is a host mask 
        public bool IsHostMask()
        {
            if (!isValid)
                return false;

            return IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0)) == -1;
        }

        //returns true if the object is an IPv4 address from the localhost network 127.0.0.0/8	
        public bool IsLocalHost()
        {
            if (!isValid)
                return false;

            UInt32 myTestIP = (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));
            // if prefix matches return true  else false
            if ((myTestIP >= 0x7f000000) && (myTestIP < 0x80000000))
            {
                return true;
            }
            else return false;
        }

        //returns true if the object is an IPv4 address from RFC1918 (private address) or link-local space	
        public bool IsRFC1918()
        {
            if (!isValid)
                return false;

            UInt32 myTestIP = (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));
            // if prefix matches return true  else false
            if ((myTestIP & 0xFF000000) == 0x0a000000)
            {
                return true;
            }
            if ((myTestIP & 0xfff00000) == 0xac100000)
            {
                return true;
            }
            if ((myTestIP & 0xffff0000) == 0xa9fe0000)
            {
                return true;
            }
            if ((myTestIP & 0xffff0000) == 0xc0a80000)
            {
                return true;
            }
            else return false;
        }
        //returns true if the object is an IPv4 address from the link-local (APIPA) space 169.254.0.0/16	
        public bool IsApipa()
        {
            if (!isValid)
                return false;

            UInt32 myTestIP = (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));
            // if prefix matches return true  else false
            if ((myTestIP & 0xffff0000) == 0xa9fe0000)
            {
                return true;
            }

            else return false;
        }

        //returns true if the object is an IPv4 address within the MCAST address space 224.0.0.0/4	
        public bool IsMCast()
        {
            if (!isValid)
                return false;

            UInt32 myTestIP = (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));

            // Keeps the top four bits; 1110 covers first octets 224 to 239.
            if ((myTestIP & 0xF0000000) == 0xe0000000)
            {
                return true;
            }
            else return false;
        }

        //returns true if the object is a unicast IPv4 address	
        public bool IsUCast()
        {
            if (!isValid)//if the address is not valid return false
                return false;

            //if the address starts with zero or is higher than 223 then it is not a unicast address
            UInt32 myTestIP = (UInt32)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(myIPAddress.GetAddressBytes(), 0));
            if ((myTestIP > 0x00FFFFFF)&& (myTestIP < 0xE0000000))
            {
                return true;
            }
            else return false;
        }
    }
}
