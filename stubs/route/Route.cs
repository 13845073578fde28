// Stand-in for the Windows route command (route.exe): "add DEST mask MASK GATEWAY metric N
// [if INDEX] [-p]" and "delete DEST" on the route table of the simulated host, through the IP Helper
// stand-in. -p also keeps the route under the registry's PersistentRoutes key. Failures go to
// standard error.
namespace StandIn
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net;
    using Microsoft.Win32;

    internal static class Route
    {
        private const string PersistentRoutes = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\PersistentRoutes";

        private static int Main(string[] args)
        {
            try
            {
                string command = args.Length > 1 ? args[0].ToLowerInvariant() : string.Empty;
                // MASK must come as the second argument; route.exe also takes an add without it,
                // and then uses a host mask.
                if (command == "add" && args.Length >= 5 && args[2].ToLowerInvariant() == "mask") return Add(args);
                if (command == "delete") return Delete(args[1]);
                return Fail("Usage: route add DEST mask MASK GATEWAY [metric N] [if INDEX] [-p] | route delete DEST");
            }
            catch (Exception e)
            {
                return Fail("The route operation failed: " + e.Message);
            }
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }

        private static uint HostOrder(IPAddress address)
        {
            return (uint)IPAddress.NetworkToHostOrder((int)HostState.ToRaw(address));
        }

        private static int Add(string[] args)
        {
            IPAddress destination = IPAddress.Parse(args[1]), mask = IPAddress.Parse(args[3]), gateway = IPAddress.Parse(args[4]);
            uint metric = 1, ifIndex = 0;
            bool persistent = false;
            for (int i = 5; i < args.Length; i++)
            {
                switch (args[i].ToLowerInvariant())
                {
                    case "metric": metric = uint.Parse(args[++i]); break;
                    case "if": ifIndex = uint.Parse(args[++i]); break;
                    case "-p": persistent = true; break;
                    default: return Fail("Bad argument " + args[i]);
                }
            }
            uint hostMask = HostOrder(mask);
            if ((~hostMask & (~hostMask + 1)) != 0 || (HostOrder(destination) & ~hostMask) != 0)
            {
                return Fail("The route addition failed: The specified mask parameter is invalid. (Destination & Mask) != Destination.");
            }
            List<HostState.Adapter> adapters = HostState.GetAdapters();
            HostState.Adapter adapter = ifIndex != 0 ? adapters.Find(a => a.Index == ifIndex) : HostState.FindAdapterFor(adapters, gateway);
            if (adapter == null)
            {
                return Fail("The route addition failed: Either the interface index is wrong or the gateway does not lie on the same network as the interface.");
            }
            HostState.ForwardRow row = new HostState.ForwardRow()
            {
                Dest = HostState.ToRaw(destination), Mask = HostState.ToRaw(mask), NextHop = HostState.ToRaw(gateway),
                IfIndex = adapter.Index, Type = 4, Proto = 3, Metric1 = metric
            };
            int result = HostState.CreateIpForwardEntry(ref row);
            if (result != 0)
            {
                return Fail("The route addition failed: " + new Win32Exception(result).Message + " (" + result + ")");
            }
            if (persistent)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PersistentRoutes))
                {
                    key.SetValue(args[1] + "," + args[3] + "," + args[4] + "," + metric, string.Empty);
                }
            }
            Console.WriteLine(" OK!");
            return 0;
        }

        private static int Delete(string destinationText)
        {
            // A wildcard destination such as 10.*, which route.exe accepts, fails to parse here
            // and ends in the general failure message.
            uint destination = HostState.ToRaw(IPAddress.Parse(destinationText));
            List<HostState.ForwardRow> routes = HostState.GetRoutes().FindAll(r => r.Dest == destination);
            if (routes.Count == 0)
            {
                return Fail("The route deletion failed: Element not found.");
            }
            foreach (HostState.ForwardRow route in routes)
            {
                HostState.ForwardRow row = route;
                HostState.DeleteIpForwardEntry(ref row);
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PersistentRoutes, true))
            {
                foreach (string name in key == null ? new string[0] : key.GetValueNames())
                {
                    if (name.StartsWith(destinationText + ",")) key.DeleteValue(name);
                }
            }
            Console.WriteLine(" OK!");
            return 0;
        }
    }
}
