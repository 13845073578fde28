namespace IPConfig
{
    using System;

    /// <summary>
    /// Turns a DHCP lease time, in seconds since 1970 (UTC) as IP_ADAPTER_INFO holds it, into local
    /// date and time text.
    /// </summary>
    public class ConvertDHCPLeaseTime
    {
        public ConvertDHCPLeaseTime(long leaseTime, out string leaseText)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            leaseText = epoch.AddSeconds(leaseTime).ToLocalTime().ToString();
        }
    }
}
