namespace IPConfig
{
    using System.Net.NetworkInformation;

    /// <summary>
    /// Writes a hardware address in upper-case colon form, e.g. 02:FC:00:00:00:01, the form WMI's
    /// MACAddress has.
    /// </summary>
    public class FormatMAC
    {
        public string ToColon(PhysicalAddress address)
        {
            return ToColon(address.ToString());
        }

        /// <summary>
        /// Takes the address as hex digits without separators, e.g. "02FC00000001".
        /// </summary>
        public string ToColon(string address)
        {
            string result = string.Empty;
            for (int i = 0; i + 1 < address.Length; i += 2)
            {
                result += (i > 0 ? ":" : string.Empty) + address.Substring(i, 2).ToUpperInvariant();
            }
            return result;
        }
    }
}
