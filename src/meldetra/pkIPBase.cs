using System;
using System.Windows;
using System.Windows.Forms;

namespace meldetra
{
    class pkIPBase
    {
        //this struct contains the version of the application
        //future developments of the library are responsible for incrementing these values in the following way:
        //the "major" version value changes when the interface
        //is broken backwards-compatibility
        //the "minor" version are changed in all other cases
        public struct Version {
            public const int major = 1;
            public const int minor = 0;
        }

        // create netmask for prefix length
        internal uint fromPrefix(int prefix)
        {
            // Prefix 32 is handled apart because shifting a uint by 32 shifts by 0, and 2^32-1
            // does not fit the uint cast.
            if (prefix != 32) {
                uint tNetMask = (uint)Math.Pow(2, prefix) - 1;
                tNetMask = tNetMask << (32 - prefix);
                return tNetMask;
            }
            else return 0xffffffff;
        }
    }
}
