/*
 * Holds the hint and tooltip texts for the application's forms, menus and main panes as public
 * static string arrays, one array per form or menu. A static constructor fills every array once,
 * before the class is first used. Entries carry no key, so a caller can only reach a text by its
 * position in its array; inserting, removing or reordering an entry shifts the text every later
 * position yields. Instances hold no state of their own.
 */
using System;

namespace IPConfig
{
    public class ToolTips
    {

        #region Constructor
        /// <summary>
        /// Does nothing, because every text lives in static fields; the static constructor, not
        /// this one, fills them.
        /// </summary>
        public ToolTips()
        {

        }
        #endregion

        #region Variables

        /// <summary>
        /// Eight hints for the route edit form, in this order: destination, mask, next hop, recent
        /// routes, metric, persistent, enable interface selection, outgoing interface. Like every
        /// array here it is public and not readonly, so any code may replace it or overwrite its
        /// entries after the static constructor has run.
        /// </summary>
        public static string[] myRouteEditHint;

        /// <summary>
        /// Seven hints for the IP edit form, in this order: IP address, mask, default gateway,
        /// gateway metric, IP metric, DNS server, free text.
        /// </summary>
        public static string[] myIPEditHint;

        /// <summary>
        /// Six main-window pane tooltips. The first four describe mouse use on the panes. The last
        /// two belong together: index 4 invites a click to copy addresses, and index 5 confirms the
        /// copy afterwards.
        /// </summary>
        public static string[] myMainPanesToolTip;

        /// <summary>
        /// Eighteen main-menu hints. They run from the file commands, through the view toggles and
        /// the system dialogs they open, to help and version information.
        /// </summary>
        public static string[] myMainMenuToolTip;

        /// <summary>
        /// Eleven hints for the interface tree's context menu. They cover DHCP, static and
        /// secondary address actions, enable and default interface actions, expanding, refresh
        /// (also reachable with F5) and copying.
        /// </summary>
        public static string[] myInterfaceTreeMenuToolTip;

        /// <summary>
        /// Seven hints for the network list's context menu. They cover configure, add, edit and
        /// delete of an entry, pings to the gateway and to DNS, and the mask/prefix display toggle.
        /// </summary>
        public static string[] myNetworkListMenuToolTip;

        /// <summary>
        /// Twenty-one entries for the options dialog. Several repeat the meaning of a main-menu
        /// view toggle, so a change to one text may need a matching change to the other.
        /// </summary>
        public static string[] myOptionsToolTip;


        #endregion

        #region Arrays initialization

        /// <summary>
        /// The runtime runs a static constructor exactly once, thread-safely, before the class's
        /// first use, so all seven arrays are already filled when any caller reads them. Array
        /// initializers size each array to its listed entries, so a position past the last entry
        /// throws IndexOutOfRangeException rather than returning empty text.
        /// </summary>
        static ToolTips()
        {
            // RouteEdit form's hints
            myRouteEditHint = new string[]
            {
                "Specify destination IP address for this route.",
                "Specify network mask for this route in dotted notation (e.g. 255.255.255.0). You can also just enter the prefix up to a maximum of 32. For example 24 to specify 255.255.255.0.",
                "Specify next hop IP address. This IP address must be reachable by the computer.",
                "Click to select from the most recent IP routes. The last 10 entered routes can be found here.",
                "Specify route metric. The lower the value, the higher the chance for the route to be used in case of multiple routes to destination. Values between 1..9999 are permitted. If you don't specify metric, a default value of 1 will be used.",
                "Check this option to make the route persistent, i.e. it will reappear after reboot of the computer.",
                "Check this option to enable outgoing interface selection. Usually, you can create a route without specifying an outgoing interface.",
                "Specify outgoing interface. Interface specification and next hop address must match, i.e. the nexthop address must belong to the interface's IP network."
            };

            // IPEdit form's hints
            myIPEditHint = new string[]
            {
				"Specify the IP address. Both network address and broadcast address are not permitted.",
                "Specify the network mask in dotted notation (e.g. 255.255.255.0). You can also just enter the prefix up to a maximum of 32. For example 24 to specify 255.255.255.0.",
                "Specify default gateway or select from proposed addresses (lowest or highest IP address). You can leave this field unspecified.",
                "Specify gateway metric for this IP configuration. You may leave this field unspecified.",
                "Specify IP metric for this IP configuration. You may leave this field unspecified.",
                "Specify an DNS server for this IP configuration. You may leave this field unspecified.",
                "Type additional text information for this IP configuration. You may leave this field blank."
			};

            // Main window's tooltips for main panels
            myMainPanesToolTip = new string[]
            {
                "Double-click on an interface name to start reconfiguration, right-click to open context menu.",
                "Double-click on an IP address item to start reconfiguration, right-click to open context menu.",
                "Click on a route to highlight interface in use for that route, right-click to open context menu.",
                "Double-click on an interface name to start reconfiguration.",
                "Click to copy IP address(es) to clipboard.",
                "IP address(es) copied to clipboard."
            };

            // main menu hints
            myMainMenuToolTip = new string[]
            {
                "Open an IP configuration data file.",
                "Import WinIPConfig 3 data file.",
                "Save current IP configuration data file.",
                "Save current IP configuration data file with specified name.",
                "Configure application options.",
                "Quit WinIPConfig.",
                "Show only connected interfaces.",
                "Show only default interface.",
                "Show local routes, when checked.",
                "Toggle visibility of interface compact view.",
                "Refresh interface tree view.",
                "Open System Properties window.",
                "Show network connections.",
                "Launch Map Network Drive dialog.",
                "Launch Disconnect Network Drive dialog.",
                "Open Windows firewall dialog.",
                "Open the help system.",
                "Show version and author information."
			};

            // interface tree view's context menu hints
            myInterfaceTreeMenuToolTip = new string[]
            {
                "Configure selected interface to get IP address by DHCP.",
                "Renew an IP address assigned by DHCP.",
				"Configure selected interface with shown static IP settings.",
                "Add shown IP address to selected interface as secondary IP address.",
                "Delete a secondary IP address.",
                "Enable or disable selected interface.",
                "Define selected interface as default.",
                "Expand the entire tree.",
                "Expand only connected interface nodes.",
				"Click or press \"F5\" to refresh the list of interfaces as well as the routes list.",
                "Copy selected item text to clipboard."
            };

            // network list's context menu tips
            myNetworkListMenuToolTip = new string[]
            {
                "Configure an interface with selected IP settings.",
                "Add an IP address configuration.",
                "Edit selected IP address configuration.",
                "Delete selected IP address configuration.",
                "Send ping requests to the configured default gateway IP address.",
                "Send ping requests to the configured DNS IP address.",
                "Toggle subnetting representation: Subnet mask vs. Prefix."
			};

            // Options dialog's tooltip
            myOptionsToolTip = new string[]
            {
                "Specifies the default IP database file name.",
                "Click to open a file selection dialog.",
                "Specifies the default IP database folder.",
                "Click to open a folder selction dialog.",
                "Name of the default network interface.",
                "Click to open the interface selector dialog.",
                "Open color picker dialog to specify disabled interfaces color.",
                "Open color picker dialog to specify enabled interfaces color.",
                "Check this to auto expand connected interfaces tree nodes.",
                "Check this to show only connected interfaces.",
                "Check this to show only the default interface.",
                "Check to enable refresh of the interface tree view after a reconfiguration, even with disabled auto refresh.",
                "Check this to disable post-reconfiguration messages.",
                "Check this to disable auto refresh upon network interface status changes.",
                "Uncheck this to enable WinIPConfig 3 IP settings import in Main menu.",
				"Check this to minimize WinIPConfig into System Tray (Taskbar Notification Area).",
				"Shows local routes when checked.",
				"Shows interface compact view when checked.",
                "Check this in order to always open the Interface Selector if there is no default I/F is defined, i.e. ignore selected interface in I/F tree view.",
                "Check this to enable subnet mask format as prefix. For example, 255.255.255.0 will be shown as /24.",
                "20"
			};
        }

        #endregion

    }
}
