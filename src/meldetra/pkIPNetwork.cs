/*
 * Models an IPv4 network as a host address plus a subnet mask, built from integers, two dotted
 * strings, or one "address mask" or "address/prefix" string. Each constructor ANDs the 32-bit
 * values of address and mask to get the network address, and the broadcast address is derived on
 * demand from the mask's wildcard. Check isValid first: after a failed parse, fields may be null
 * and later calls throw.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace meldetra
{
    class pkIPNetwork : pkIPBase
    {
        pkIPAddress myIPAddress;
        pkIPAddress mySubnetMask;
        pkIPAddress myNetworkAddress;
        bool myIsValid;

        public bool isValid
        {
            get { return myIsValid; }
        }

        public pkIPAddress IPv4Address
        {
            get { return myIPAddress; }
        }
        public pkIPAddress IPv4SubnetMask
        {
            get { return mySubnetMask; }
        }

        /// <summary>
        /// The all-ones mask makes this a single-host /32 network whose network address equals the
        /// address itself.
        /// </summary>
        public pkIPNetwork(int newAddress)
        {
            myIPAddress = new pkIPAddress(newAddress);

            UInt32 tempMask = 0xffffffff;
            mySubnetMask = new pkIPAddress((int)tempMask);

            myNetworkAddress = new pkIPAddress(myIPAddress.ToInt32() & mySubnetMask.ToInt32());
            myIsValid = true;
        }

        // construct from two int values
        public pkIPNetwork(int newAddress, int newSubnetMask)
        {
            // Integers use the layout ToInt32 returns, with the first octet in the highest byte,
            // so 0xC0A8010A is 192.168.1.10.
            this.myIPAddress = new pkIPAddress(newAddress);
            this.mySubnetMask = new pkIPAddress(newSubnetMask);
            this.myNetworkAddress = new pkIPAddress(this.myIPAddress.ToInt32() & this.mySubnetMask.ToInt32());
            this.myIsValid = true;
        }

        // construct from two string objects
        public pkIPNetwork(string address, string subnetMask)
        {
            myIPAddress = new pkIPAddress(address);
            mySubnetMask = new pkIPAddress(subnetMask);
            this.myIsValid = myIPAddress.isValid && mySubnetMask.isValid;
            if (isValid)
            {
                // Computed only when both parts parsed, because ToInt32 on an unparsed part
                // throws; otherwise the network address stays null.
                this.myNetworkAddress = new pkIPAddress(myIPAddress.ToInt32() & mySubnetMask.ToInt32());
            }
        }//pkIPNetwork(string address, string subnetMask)

        // construct from string
        public pkIPNetwork(string network)
        {
            try
            {
                int delimiter = network.IndexOf(' ');
                if (delimiter != -1)
                {
                    string addressPart = network.Substring(0, delimiter);
                    string subnetPart = network.Substring(delimiter, network.Length - delimiter);

                    myIPAddress = new pkIPAddress(addressPart);
                    mySubnetMask = new pkIPAddress(subnetPart);
                    // If either part failed to parse, this AND throws before myIsValid is set, and
                    // the catch below marks the network invalid.
                    myNetworkAddress = new pkIPAddress(myIPAddress.ToInt32() & mySubnetMask.ToInt32());
                    myIsValid = myIPAddress.isValid && mySubnetMask.isValid;
                }
                else
                {
                    delimiter = network.IndexOf('/');
                    if (delimiter != -1)
                    {
                        string addressPart = network.Substring(0, delimiter);
                        string prefixPart = network.Substring(delimiter + 1, network.Length - delimiter - 1);
                        myIPAddress = new pkIPAddress(addressPart);
                        // Non-numeric prefix text throws and lands in the catch; the 0 to 32 range
                        // is checked only after the mask is built.
                        Int32 tPrefix = System.Convert.ToInt32(prefixPart);
                        mySubnetMask = new pkIPAddress((int)fromPrefix(tPrefix));
                        myNetworkAddress = new pkIPAddress(myIPAddress.ToInt32() & mySubnetMask.ToInt32());
                        myIsValid = myIPAddress.isValid && mySubnetMask.isValid && tPrefix >= 0 && tPrefix <= 32;
                    }
                    else myIsValid = false;
                }
            }
            catch
            {
                myIsValid = false;
            }
        }//pkIPNetwork(string network)

        public pkIPAddress GetIPAddress()
        {
            return myIPAddress;
        }

        public pkIPAddress GetSubnetMask()
        {
            return mySubnetMask;
        }

        public pkIPAddress GetNwAddress()
        {
            return new pkIPAddress(myNetworkAddress.ToInt32());
        }

        public pkIPAddress GetBcAddress()
        {
            return new pkIPAddress(this.GetIPAddress().ToInt32() | this.GetSubnetMask().ToWildcardMask().ToInt32());
        }

        public string GetNwStringDotted()
        {
            return myNetworkAddress.ToString() + " " + mySubnetMask.ToString();
        }

        public string GetNwStringPrefix()
        {
            // ToPrefix returns 0 for a non-contiguous mask, so such a network prints as "/0".
            return myNetworkAddress.ToString() + "/" + mySubnetMask.ToPrefix().ToString();
        }

        //Returns true if the input is a member of the current network
        public bool IsMember(pkIPAddress ipAddress)
        {
            if (!isValid || !ipAddress.isValid)
                return false; 

            return (ipAddress.ToInt32() >= this.GetNwAddress().ToInt32()
                    && ipAddress.ToInt32() <= this.GetBcAddress().ToInt32());
        }

    }
}
