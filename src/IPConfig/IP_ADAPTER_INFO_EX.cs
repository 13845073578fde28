/*
 * Holds one adapter's native info together with all its IP addresses and gateways, flattened from
 * the native linked lists by GetAdaptersInfo.
 */
namespace IPConfig
{
    #region using directives

    using System.Collections.Generic;

    #endregion

    public class IP_ADAPTER_INFO_EX
    {
        public IP_ADAPTER_INFO adapterInfo;
        public List<IP_ADDR_STRING> IpAddressList2 = new List<IP_ADDR_STRING>();
        public List<IP_ADDR_STRING> GatewayList2 = new List<IP_ADDR_STRING>();
    }
}
