using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using WinForms = System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using meldetra;
using IPConfig.Properties;
using IPConfig.WMIClasses;

namespace IPConfig
{
  public class MainForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Prefix for the header above the configuration list; mainForm_Shown, open_Click and
    /// optionsMenuItem_Click append the current database file name to it.
    /// </summary>
    private const string iPConfigTitle = "Available IP Configurations Loaded From: ";
    /// <summary>
    /// Caption shared by the yes/no and ok/cancel confirmation boxes.
    /// </summary>
    private const string confirmMessage = "WinIPConfig: Confirm";
    /// <summary>
    /// This and the next three constants are topic ids passed with HelpNavigator.TopicId into
    /// winipconfig.chm, from the help menu and from the message boxes that carry a help button.
    /// </summary>
    private const string workspaceHelp = "3000";
    private const string uacElevationHelp = "2040";
    private const string hotkeyFailedHelp = "8000";
    private const string closeApplicationHelp = "8010";

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ContextMenuStrip networksListMenu;
    private System.Windows.Forms.ToolStripMenuItem AddIPConfig;
    private System.Windows.Forms.ToolStripMenuItem ModifyIPConfig;
    private System.Windows.Forms.ToolStripMenuItem DeleteIPConfig;
    private System.Windows.Forms.MenuStrip mainMenu;
    private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
    private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
    private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.ToolStripStatusLabel iPAddressLabel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem importMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripMenuItem ViewMenuItem;
    private System.Windows.Forms.ToolStripMenuItem viewOnlyDefaultInterface;
    private System.Windows.Forms.ToolStripMenuItem viewOnlyConnectedInterfaces;
    private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripMenuItem RefreshInterfaces;
    private System.Windows.Forms.ToolStripMenuItem pingDefaultGatewayToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem systemPropertiesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem networkConnectionsToolStripMenuItem;
    private System.Windows.Forms.ContextMenuStrip interfaceTreeMenu;
    private System.Windows.Forms.ToolStripMenuItem iPbyDHCP;
    private System.Windows.Forms.ToolStripMenuItem deleteSecondaryIPAddress;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem defaultInterface;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem RefreshNetworks;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem copyToClipboard;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem configureDefaultInterfaceToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pingDNSIPAddressToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.ToolStripMenuItem setInterfaceStatus;
    private System.Windows.Forms.HelpProvider helpProvider1;
    private System.Windows.Forms.ToolStripMenuItem showHelpToolStripMenuItem;
    private System.Windows.Forms.ToolStripStatusLabel statusLabel;
    private System.Windows.Forms.ContextMenuStrip notifyIconMenu;
    private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem expandConnectedNode;
    private System.Windows.Forms.ToolStripMenuItem expandAllNodes;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private System.Windows.Forms.ListView listViewNetworks;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.ColumnHeader columnHeader6;
    private System.Windows.Forms.ColumnHeader columnHeader7;
    private System.Windows.Forms.Panel panelHeader1;
    private System.Windows.Forms.Label labelHeader1;
    private System.Windows.Forms.ListView listViewRoutes;
    private System.Windows.Forms.ColumnHeader columnHeader8;
    private System.Windows.Forms.ColumnHeader columnHeader9;
    private System.Windows.Forms.ColumnHeader columnHeader10;
    private System.Windows.Forms.ColumnHeader columnHeader11;
    private System.Windows.Forms.Panel panelHeader3;
    private System.Windows.Forms.Label labelHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader12;
    private System.Windows.Forms.ContextMenuStrip routeListMenu;
    private System.Windows.Forms.ToolStripMenuItem addRouteItem;
    private System.Windows.Forms.ToolStripMenuItem modifyRouteItem;
    private System.Windows.Forms.ToolStripMenuItem deleteRouteItem;
    private System.Windows.Forms.ColumnHeader columnHeader13;
    private System.Windows.Forms.ColumnHeader columnHeader14;
    private System.Windows.Forms.ToolStripMenuItem renewIP;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem showLocalRoutesItem;
    private System.Windows.Forms.ToolStripMenuItem showLocalRoutesMainMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
    private System.Windows.Forms.ToolStripMenuItem connectNetworkDriveToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem disconnectNetworkDriveToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem windowsFirewallToolStripMenuItem;
    private System.Windows.Forms.SplitContainer splitContainer3;
    private System.Windows.Forms.Label labelHeader0;
    public System.Windows.Forms.TreeView treeViewInterfaces;
    private System.Windows.Forms.Panel panelHeader0;
    private System.Windows.Forms.Panel panelHeader2;
    private System.Windows.Forms.Label labelHeader2;
    private System.Windows.Forms.ToolStripMenuItem showInterfaceCompactViewMenuItem;
    private System.Windows.Forms.Timer timerRefresh;
    private System.Windows.Forms.ContextMenuStrip compactInterfacesMenu;
    private System.Windows.Forms.ToolStripMenuItem configureDynamicIPbyDHCPItem;
    private System.Windows.Forms.ToolStripMenuItem configureStaticIPItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
    private System.Windows.Forms.ToolStripMenuItem refreshInterfacesItem;
    private System.Windows.Forms.ListView listViewCInterfaces;
    private System.Windows.Forms.ColumnHeader columnHeaderCIndex;
    private System.Windows.Forms.ColumnHeader columnHeaderCIP;
    private System.Windows.Forms.ColumnHeader columnHeaderCDHCP;
    private System.Windows.Forms.ColumnHeader columnHeaderCDescription;
    private System.Windows.Forms.NotifyIcon notifyIcon;
    internal System.Windows.Forms.ToolStripMenuItem addSecondaryIPAddress;
    internal System.Windows.Forms.ToolStripMenuItem staticIP;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
    private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
    private System.Windows.Forms.ColumnHeader columnHeader15;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
    private System.Windows.Forms.ToolStripMenuItem showSubnetMaskAsPrefixMenuItem;
    private System.Windows.Forms.Timer timerRegisterHotkey;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
    private System.Windows.Forms.ToolStripMenuItem refreshViewsToolStripMenuItem;

    private AppSettings MySettings;
    /// <summary>
    /// Selector dialog, created anew by PrepareToConfigureStatic each time it has to ask which
    /// interface to configure.
    /// </summary>
    private InterfaceSelectorForm InterfaceSelector;
    /// <summary>
    /// Holds the saved configuration list and is bound to listViewNetworks. Open and Save As
    /// replace it with a new instance. Every edit of the list sets its configChanged flag, and
    /// MyIfTree.configChanged is OR-ed into that flag before each Write.
    /// </summary>
    private IPConfig myIPConfig;
    /// <summary>
    /// One instance is reused by every FillInterfaceTree call, which refills its control references
    /// each time; mainForm_Closing aborts the thread held in its myFillIfThread.
    /// </summary>
    private FillIfTree.Params Params;
    private FillIfTree MyIfTree;
    /// <summary>
    /// Only fStartHidden is read from this object, in the constructor.
    /// </summary>
    private CmdLine MyCmdLine;
    /// <summary>
    /// Long-lived helper whose IPv4 address table is reloaded by MyGetIpv4AddrTable before each
    /// GetIPAddressListString call, both in FillInterfaceTree and on every refresh tick.
    /// </summary>
    private IPHelper myIPHelper;
    /// <summary>
    /// Status text saved by the MouseEnter tooltip handlers and put back by the menu MouseLeave
    /// handlers; toolTipMouseLeave clears it instead.
    /// </summary>
    private string saveStatusText;
    /// <summary>
    /// Adapter-level node (tree level 1) that the interface actions work on, or null when the root
    /// is selected or selection fails. It starts as an empty TreeNode, so its Text is empty until
    /// the user picks a node.
    /// </summary>
    private System.Windows.Forms.TreeNode mySelectedNode;
    /// <summary>
    /// True on the NT platform with a major version above 5; gates the elevation check and the
    /// visibility of the enable/disable interface item.
    /// </summary>
    private bool FlagIsVistaOrAbove;
    /// <summary>
    /// Read by SetVisibleCore to keep the window hidden; every path that brings the window back
    /// clears it before calling Show.
    /// </summary>
    private bool FlagStartHidden;
    private bool FlagStartHiddenWithoutSplash;
    /// <summary>
    /// Set in the constructor when either UACHelper check reports administrator rights.
    /// </summary>
    private bool FlagIsElevated;
    /// <summary>
    /// Set when elevation is possible but missing; guarded handlers call LaunchElevated and return
    /// without doing their work.
    /// </summary>
    private bool FlagRequestUacElevation;
    /// <summary>
    /// ActivateOptions resets it to LightSkyBlue, and the constructor switches it to SandyBrown
    /// when elevated, then paints it onto the four header panels and labels.
    /// </summary>
    private System.Drawing.Color MyHeaderColor;
    /// <summary>
    /// Created by InitHotKeys and disposed before the options dialog opens, so a new hook is made
    /// after the dialog when hotkeys stay enabled.
    /// </summary>
    private KeyboardHook kbdHook;
    /// <summary>
    /// Column last used for sorting listViewNetworks; -1 means none yet, so the first click on
    /// either sortable column always sorts ascending.
    /// </summary>
    private int lastsortColumn = -1;

    /// <summary>
    /// The context menus, notify icon and timers were created with this.components, so disposing
    /// the container releases them along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds every control, menu and column and wires their events. The Tag strings on menu items
    /// and panes are indexes into the ToolTips arrays read by the MouseEnter handlers, so a
    /// reordered item needs a matching tooltip entry. The listViewNetworks column order (address,
    /// address with prefix, mask, gateway, gateway metric, IP metric, DNS, comment) and the
    /// listViewRoutes order (network, next hop, proto, interface index, metric, age, persistent)
    /// are the subitem indexes used by the rest of the class.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.networksListMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.configureDefaultInterfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
        this.AddIPConfig = new System.Windows.Forms.ToolStripMenuItem();
        this.ModifyIPConfig = new System.Windows.Forms.ToolStripMenuItem();
        this.DeleteIPConfig = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.pingDefaultGatewayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pingDNSIPAddressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
        this.showSubnetMaskAsPrefixMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.iPAddressLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.mainMenu = new System.Windows.Forms.MenuStrip();
        this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
        this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.viewOnlyConnectedInterfaces = new System.Windows.Forms.ToolStripMenuItem();
        this.viewOnlyDefaultInterface = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.showLocalRoutesMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showInterfaceCompactViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
        this.RefreshInterfaces = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.systemPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.networkConnectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.connectNetworkDriveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.disconnectNetworkDriveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.windowsFirewallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.panel3 = new System.Windows.Forms.Panel();
        this.splitContainer2 = new System.Windows.Forms.SplitContainer();
        this.listViewNetworks = new System.Windows.Forms.ListView();
        this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader15 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.panelHeader1 = new System.Windows.Forms.Panel();
        this.labelHeader1 = new System.Windows.Forms.Label();
        this.listViewRoutes = new System.Windows.Forms.ListView();
        this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader12 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader13 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeader14 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.routeListMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.addRouteItem = new System.Windows.Forms.ToolStripMenuItem();
        this.modifyRouteItem = new System.Windows.Forms.ToolStripMenuItem();
        this.deleteRouteItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
        this.showLocalRoutesItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
        this.refreshViewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.panelHeader3 = new System.Windows.Forms.Panel();
        this.labelHeader3 = new System.Windows.Forms.Label();
        this.interfaceTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.iPbyDHCP = new System.Windows.Forms.ToolStripMenuItem();
        this.renewIP = new System.Windows.Forms.ToolStripMenuItem();
        this.staticIP = new System.Windows.Forms.ToolStripMenuItem();
        this.addSecondaryIPAddress = new System.Windows.Forms.ToolStripMenuItem();
        this.deleteSecondaryIPAddress = new System.Windows.Forms.ToolStripMenuItem();
        this.setInterfaceStatus = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.defaultInterface = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.expandAllNodes = new System.Windows.Forms.ToolStripMenuItem();
        this.expandConnectedNode = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.RefreshNetworks = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.copyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.splitContainer3 = new System.Windows.Forms.SplitContainer();
        this.labelHeader0 = new System.Windows.Forms.Label();
        this.treeViewInterfaces = new System.Windows.Forms.TreeView();
        this.panelHeader0 = new System.Windows.Forms.Panel();
        this.listViewCInterfaces = new System.Windows.Forms.ListView();
        this.columnHeaderCIndex = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeaderCIP = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeaderCDHCP = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.columnHeaderCDescription = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
        this.compactInterfacesMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.configureDynamicIPbyDHCPItem = new System.Windows.Forms.ToolStripMenuItem();
        this.configureStaticIPItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
        this.refreshInterfacesItem = new System.Windows.Forms.ToolStripMenuItem();
        this.panelHeader2 = new System.Windows.Forms.Panel();
        this.labelHeader2 = new System.Windows.Forms.Label();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.helpProvider1 = new System.Windows.Forms.HelpProvider();
        this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
        this.notifyIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
        this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.timerRefresh = new System.Windows.Forms.Timer(this.components);
        this.timerRegisterHotkey = new System.Windows.Forms.Timer(this.components);
        this.networksListMenu.SuspendLayout();
        this.statusStrip1.SuspendLayout();
        this.mainMenu.SuspendLayout();
        this.panel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
        this.splitContainer2.Panel1.SuspendLayout();
        this.splitContainer2.Panel2.SuspendLayout();
        this.splitContainer2.SuspendLayout();
        this.panelHeader1.SuspendLayout();
        this.routeListMenu.SuspendLayout();
        this.panelHeader3.SuspendLayout();
        this.interfaceTreeMenu.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
        this.splitContainer3.Panel1.SuspendLayout();
        this.splitContainer3.Panel2.SuspendLayout();
        this.splitContainer3.SuspendLayout();
        this.compactInterfacesMenu.SuspendLayout();
        this.panelHeader2.SuspendLayout();
        this.notifyIconMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // networksListMenu
        // 
        this.networksListMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureDefaultInterfaceToolStripMenuItem,
            this.toolStripMenuItem1,
            this.AddIPConfig,
            this.ModifyIPConfig,
            this.DeleteIPConfig,
            this.toolStripSeparator6,
            this.pingDefaultGatewayToolStripMenuItem,
            this.pingDNSIPAddressToolStripMenuItem,
            this.toolStripMenuItem7,
            this.showSubnetMaskAsPrefixMenuItem});
        this.networksListMenu.Name = "contextMenuStripNetworks";
        this.networksListMenu.Size = new System.Drawing.Size(234, 176);
        this.networksListMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripNetworks_Opening);
        // 
        // configureDefaultInterfaceToolStripMenuItem
        // 
        this.configureDefaultInterfaceToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("configureDefaultInterfaceToolStripMenuItem.Image")));
        this.configureDefaultInterfaceToolStripMenuItem.Name = "configureDefaultInterfaceToolStripMenuItem";
        this.configureDefaultInterfaceToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
        this.configureDefaultInterfaceToolStripMenuItem.Tag = "0";
        this.configureDefaultInterfaceToolStripMenuItem.Text = "Configure Default Interface";
        this.configureDefaultInterfaceToolStripMenuItem.Click += new System.EventHandler(this.configureDefaultInterface_Click);
        this.configureDefaultInterfaceToolStripMenuItem.MouseEnter += new System.EventHandler(this.networkList_MenuMouseEnter);
        this.configureDefaultInterfaceToolStripMenuItem.MouseLeave += new System.EventHandler(this.networkList_MenuMouseLeave);
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(230, 6);
        // 
        // AddIPConfig
        // 
        this.AddIPConfig.Image = ((System.Drawing.Image)(resources.GetObject("AddIPConfig.Image")));
        this.AddIPConfig.Name = "AddIPConfig";
        this.AddIPConfig.Size = new System.Drawing.Size(233, 22);
        this.AddIPConfig.Tag = "1";
        this.AddIPConfig.Text = "Add New Configuration Item...";
        this.AddIPConfig.Click += new System.EventHandler(this.addIPConfig_Click);
        this.AddIPConfig.MouseEnter += new System.EventHandler(this.networkList_MenuMouseEnter);
        this.AddIPConfig.MouseLeave += new System.EventHandler(this.networkList_MenuMouseLeave);
        // 
        // ModifyIPConfig
        // 
        this.ModifyIPConfig.Enabled = false;
        this.ModifyIPConfig.Name = "ModifyIPConfig";
        this.ModifyIPConfig.Size = new System.Drawing.Size(233, 22);
        this.ModifyIPConfig.Tag = "2";
        this.ModifyIPConfig.Text = "Modify Selected Item...";
        this.ModifyIPConfig.Click += new System.EventHandler(this.modifyIPConfig_Click);
        this.ModifyIPConfig.MouseEnter += new System.EventHandler(this.networkList_MenuMouseEnter);
        this.ModifyIPConfig.MouseLeave += new System.EventHandler(this.networkList_MenuMouseLeave);
        // 
        // DeleteIPConfig
        // 
        this.DeleteIPConfig.Enabled = false;
        this.DeleteIPConfig.Image = ((System.Drawing.Image)(resources.GetObject("DeleteIPConfig.Image")));
        this.DeleteIPConfig.Name = "DeleteIPConfig";
        this.DeleteIPConfig.Size = new System.Drawing.Size(233, 22);
        this.DeleteIPConfig.Tag = "3";
        this.DeleteIPConfig.Text = "Delete Selected Item...";
        this.DeleteIPConfig.Click += new System.EventHandler(this.deleteIPConfig_Click);
        this.DeleteIPConfig.MouseEnter += new System.EventHandler(this.networkList_MenuMouseEnter);
        this.DeleteIPConfig.MouseLeave += new System.EventHandler(this.networkList_MenuMouseLeave);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new System.Drawing.Size(230, 6);
        // 
        // pingDefaultGatewayToolStripMenuItem
        // 
        this.pingDefaultGatewayToolStripMenuItem.Name = "pingDefaultGatewayToolStripMenuItem";
        this.pingDefaultGatewayToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
        this.pingDefaultGatewayToolStripMenuItem.Tag = "4";
        this.pingDefaultGatewayToolStripMenuItem.Text = "Ping Default Gateway";
        this.pingDefaultGatewayToolStripMenuItem.Click += new System.EventHandler(this.pingDefaultGateway_Click);
        this.pingDefaultGatewayToolStripMenuItem.MouseEnter += new System.EventHandler(this.networkList_MenuMouseEnter);
        this.pingDefaultGatewayToolStripMenuItem.MouseLeave += new System.EventHandler(this.networkList_MenuMouseLeave);
        // 
        // pingDNSIPAddressToolStripMenuItem
        // 
        this.pingDNSIPAddressToolStripMenuItem.Name = "pingDNSIPAddressToolStripMenuItem";
        this.pingDNSIPAddressToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
        this.pingDNSIPAddressToolStripMenuItem.Tag = "5";
        this.pingDNSIPAddressToolStripMenuItem.Text = "Ping DNS IP Address";
        this.pingDNSIPAddressToolStripMenuItem.Click += new System.EventHandler(this.pingDNSIPAddress_Click);
        this.pingDNSIPAddressToolStripMenuItem.MouseEnter += new System.EventHandler(this.networkList_MenuMouseEnter);
        this.pingDNSIPAddressToolStripMenuItem.MouseLeave += new System.EventHandler(this.networkList_MenuMouseLeave);
        // 
        // toolStripMenuItem7
        // 
        this.toolStripMenuItem7.Name = "toolStripMenuItem7";
        this.toolStripMenuItem7.Size = new System.Drawing.Size(230, 6);
        // 
        // showSubnetMaskAsPrefixMenuItem
        // 
        this.showSubnetMaskAsPrefixMenuItem.Name = "showSubnetMaskAsPrefixMenuItem";
        this.showSubnetMaskAsPrefixMenuItem.Size = new System.Drawing.Size(233, 22);
        this.showSubnetMaskAsPrefixMenuItem.Tag = "6";
        this.showSubnetMaskAsPrefixMenuItem.Text = "Show Subnet Mask As Prefix";
        this.showSubnetMaskAsPrefixMenuItem.Click += new System.EventHandler(this.showSubnetMaskAsPrefixMenuItem_Click);
        this.showSubnetMaskAsPrefixMenuItem.MouseEnter += new System.EventHandler(this.networkList_MenuMouseEnter);
        this.showSubnetMaskAsPrefixMenuItem.MouseLeave += new System.EventHandler(this.networkList_MenuMouseLeave);
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.iPAddressLabel});
        this.statusStrip1.Location = new System.Drawing.Point(0, 708);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(1008, 22);
        this.statusStrip1.TabIndex = 7;
        this.statusStrip1.Text = "statusStrip1";
        this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
        this.statusStrip1.MouseEnter += new System.EventHandler(this.statusStrip1_MouseEnter);
        this.statusStrip1.MouseLeave += new System.EventHandler(this.statusStrip1_MouseLeave);
        // 
        // statusLabel
        // 
        this.statusLabel.AutoSize = false;
        this.statusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Size = new System.Drawing.Size(1109, 17);
        this.statusLabel.Spring = true;
        this.statusLabel.Tag = "0";
        this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // iPAddressLabel
        // 
        this.iPAddressLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
        this.iPAddressLabel.Name = "iPAddressLabel";
        this.iPAddressLabel.Size = new System.Drawing.Size(0, 0);
        this.iPAddressLabel.Tag = "1";
        // 
        // mainMenu
        // 
        this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.ViewMenuItem,
            this.toolsToolStripMenuItem,
            this.HelpMenuItem});
        this.mainMenu.Location = new System.Drawing.Point(0, 0);
        this.mainMenu.Name = "mainMenu";
        this.mainMenu.Size = new System.Drawing.Size(1008, 24);
        this.mainMenu.TabIndex = 21;
        this.mainMenu.Text = "menuStrip1";
        // 
        // FileMenuItem
        // 
        this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem,
            this.importMenuItem,
            this.toolStripMenuItem6,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.toolStripSeparator7,
            this.optionsMenuItem,
            this.toolStripSeparator5,
            this.closeMenuItem});
        this.FileMenuItem.Name = "FileMenuItem";
        this.FileMenuItem.Size = new System.Drawing.Size(35, 20);
        this.FileMenuItem.Text = "File";
        // 
        // openMenuItem
        // 
        this.openMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openMenuItem.Image")));
        this.openMenuItem.Name = "openMenuItem";
        this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
        this.openMenuItem.Size = new System.Drawing.Size(163, 22);
        this.openMenuItem.Tag = "0";
        this.openMenuItem.Text = "Open...";
        this.openMenuItem.Click += new System.EventHandler(this.open_Click);
        this.openMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.openMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // importMenuItem
        // 
        this.importMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("importMenuItem.Image")));
        this.importMenuItem.Name = "importMenuItem";
        this.importMenuItem.Size = new System.Drawing.Size(163, 22);
        this.importMenuItem.Tag = "1";
        this.importMenuItem.Text = "Import";
        this.importMenuItem.Click += new System.EventHandler(this.importMenuItem_Click);
        this.importMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.importMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // toolStripMenuItem6
        // 
        this.toolStripMenuItem6.Name = "toolStripMenuItem6";
        this.toolStripMenuItem6.Size = new System.Drawing.Size(160, 6);
        // 
        // saveMenuItem
        // 
        this.saveMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveMenuItem.Image")));
        this.saveMenuItem.Name = "saveMenuItem";
        this.saveMenuItem.Size = new System.Drawing.Size(163, 22);
        this.saveMenuItem.Tag = "2";
        this.saveMenuItem.Text = "Save";
        this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
        this.saveMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.saveMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // saveAsMenuItem
        // 
        this.saveAsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAsMenuItem.Image")));
        this.saveAsMenuItem.Name = "saveAsMenuItem";
        this.saveAsMenuItem.Size = new System.Drawing.Size(163, 22);
        this.saveAsMenuItem.Tag = "3";
        this.saveAsMenuItem.Text = "Save as...";
        this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
        this.saveAsMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.saveAsMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // toolStripSeparator7
        // 
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new System.Drawing.Size(160, 6);
        // 
        // optionsMenuItem
        // 
        this.optionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsMenuItem.Image")));
        this.optionsMenuItem.Name = "optionsMenuItem";
        this.optionsMenuItem.Size = new System.Drawing.Size(163, 22);
        this.optionsMenuItem.Tag = "4";
        this.optionsMenuItem.Text = "Options...";
        this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
        this.optionsMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.optionsMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(160, 6);
        // 
        // closeMenuItem
        // 
        this.closeMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeMenuItem.Image")));
        this.closeMenuItem.Name = "closeMenuItem";
        this.closeMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
        this.closeMenuItem.Size = new System.Drawing.Size(163, 22);
        this.closeMenuItem.Tag = "5";
        this.closeMenuItem.Text = "Close";
        this.closeMenuItem.Click += new System.EventHandler(this.closeMenuItem_Click);
        this.closeMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.closeMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // ViewMenuItem
        // 
        this.ViewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewOnlyConnectedInterfaces,
            this.viewOnlyDefaultInterface,
            this.toolStripSeparator8,
            this.showLocalRoutesMainMenuItem,
            this.showInterfaceCompactViewMenuItem,
            this.toolStripMenuItem4,
            this.RefreshInterfaces});
        this.ViewMenuItem.Name = "ViewMenuItem";
        this.ViewMenuItem.Size = new System.Drawing.Size(41, 20);
        this.ViewMenuItem.Text = "View";
        // 
        // viewOnlyConnectedInterfaces
        // 
        this.viewOnlyConnectedInterfaces.Name = "viewOnlyConnectedInterfaces";
        this.viewOnlyConnectedInterfaces.Size = new System.Drawing.Size(229, 22);
        this.viewOnlyConnectedInterfaces.Tag = "6";
        this.viewOnlyConnectedInterfaces.Text = "Only Connected Interfaces";
        this.viewOnlyConnectedInterfaces.Click += new System.EventHandler(this.viewOnlyConnectedInterfacesMenuItem_Click);
        this.viewOnlyConnectedInterfaces.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.viewOnlyConnectedInterfaces.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // viewOnlyDefaultInterface
        // 
        this.viewOnlyDefaultInterface.Name = "viewOnlyDefaultInterface";
        this.viewOnlyDefaultInterface.Size = new System.Drawing.Size(229, 22);
        this.viewOnlyDefaultInterface.Tag = "7";
        this.viewOnlyDefaultInterface.Text = "Only Default Interface";
        this.viewOnlyDefaultInterface.Click += new System.EventHandler(this.viewOnlyDefaultInterfaceMenuItem_Click);
        this.viewOnlyDefaultInterface.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.viewOnlyDefaultInterface.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new System.Drawing.Size(226, 6);
        // 
        // showLocalRoutesMainMenuItem
        // 
        this.showLocalRoutesMainMenuItem.Name = "showLocalRoutesMainMenuItem";
        this.showLocalRoutesMainMenuItem.Size = new System.Drawing.Size(229, 22);
        this.showLocalRoutesMainMenuItem.Tag = "8";
        this.showLocalRoutesMainMenuItem.Text = "Show Local Routes";
        this.showLocalRoutesMainMenuItem.Click += new System.EventHandler(this.showLocalRoutesMainMenuItem_Click);
        this.showLocalRoutesMainMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.showLocalRoutesMainMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // showInterfaceCompactViewMenuItem
        // 
        this.showInterfaceCompactViewMenuItem.Name = "showInterfaceCompactViewMenuItem";
        this.showInterfaceCompactViewMenuItem.Size = new System.Drawing.Size(229, 22);
        this.showInterfaceCompactViewMenuItem.Tag = "9";
        this.showInterfaceCompactViewMenuItem.Text = "Show Interface Compact View";
        this.showInterfaceCompactViewMenuItem.Click += new System.EventHandler(this.showInterfaceCompactViewMenuItem_Click);
        this.showInterfaceCompactViewMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.showInterfaceCompactViewMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // toolStripMenuItem4
        // 
        this.toolStripMenuItem4.Name = "toolStripMenuItem4";
        this.toolStripMenuItem4.Size = new System.Drawing.Size(226, 6);
        // 
        // RefreshInterfaces
        // 
        this.RefreshInterfaces.Image = ((System.Drawing.Image)(resources.GetObject("RefreshInterfaces.Image")));
        this.RefreshInterfaces.Name = "RefreshInterfaces";
        this.RefreshInterfaces.ShortcutKeys = System.Windows.Forms.Keys.F5;
        this.RefreshInterfaces.Size = new System.Drawing.Size(229, 22);
        this.RefreshInterfaces.Tag = "10";
        this.RefreshInterfaces.Text = "Refresh Views";
        this.RefreshInterfaces.Click += new System.EventHandler(this.refreshInterfacesMenuItem_Click);
        this.RefreshInterfaces.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.RefreshInterfaces.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // toolsToolStripMenuItem
        // 
        this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.systemPropertiesToolStripMenuItem,
            this.networkConnectionsToolStripMenuItem,
            this.connectNetworkDriveToolStripMenuItem,
            this.disconnectNetworkDriveToolStripMenuItem,
            this.windowsFirewallToolStripMenuItem});
        this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
        this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
        this.toolsToolStripMenuItem.Text = "Tools";
        // 
        // systemPropertiesToolStripMenuItem
        // 
        this.systemPropertiesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("systemPropertiesToolStripMenuItem.Image")));
        this.systemPropertiesToolStripMenuItem.Name = "systemPropertiesToolStripMenuItem";
        this.systemPropertiesToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        this.systemPropertiesToolStripMenuItem.Tag = "11";
        this.systemPropertiesToolStripMenuItem.Text = "System Properties";
        this.systemPropertiesToolStripMenuItem.Click += new System.EventHandler(this.systemPropertiesMenuItem_Click);
        this.systemPropertiesToolStripMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.systemPropertiesToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // networkConnectionsToolStripMenuItem
        // 
        this.networkConnectionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("networkConnectionsToolStripMenuItem.Image")));
        this.networkConnectionsToolStripMenuItem.Name = "networkConnectionsToolStripMenuItem";
        this.networkConnectionsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        this.networkConnectionsToolStripMenuItem.Tag = "12";
        this.networkConnectionsToolStripMenuItem.Text = "Network Connections";
        this.networkConnectionsToolStripMenuItem.Click += new System.EventHandler(this.networkConnectionsMenuItem_Click);
        this.networkConnectionsToolStripMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.networkConnectionsToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // connectNetworkDriveToolStripMenuItem
        // 
        this.connectNetworkDriveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("connectNetworkDriveToolStripMenuItem.Image")));
        this.connectNetworkDriveToolStripMenuItem.Name = "connectNetworkDriveToolStripMenuItem";
        this.connectNetworkDriveToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        this.connectNetworkDriveToolStripMenuItem.Tag = "13";
        this.connectNetworkDriveToolStripMenuItem.Text = "Connect Network Drive";
        this.connectNetworkDriveToolStripMenuItem.Click += new System.EventHandler(this.connectNetworkDriveMenuItem_Click);
        this.connectNetworkDriveToolStripMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.connectNetworkDriveToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // disconnectNetworkDriveToolStripMenuItem
        // 
        this.disconnectNetworkDriveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("disconnectNetworkDriveToolStripMenuItem.Image")));
        this.disconnectNetworkDriveToolStripMenuItem.Name = "disconnectNetworkDriveToolStripMenuItem";
        this.disconnectNetworkDriveToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        this.disconnectNetworkDriveToolStripMenuItem.Tag = "14";
        this.disconnectNetworkDriveToolStripMenuItem.Text = "Disconnect Network Drive";
        this.disconnectNetworkDriveToolStripMenuItem.Click += new System.EventHandler(this.disconnectNetworkDriveMenuItem_Click);
        this.disconnectNetworkDriveToolStripMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.disconnectNetworkDriveToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // windowsFirewallToolStripMenuItem
        // 
        this.windowsFirewallToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("windowsFirewallToolStripMenuItem.Image")));
        this.windowsFirewallToolStripMenuItem.Name = "windowsFirewallToolStripMenuItem";
        this.windowsFirewallToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
        this.windowsFirewallToolStripMenuItem.Tag = "15";
        this.windowsFirewallToolStripMenuItem.Text = "Windows Firewall";
        this.windowsFirewallToolStripMenuItem.Click += new System.EventHandler(this.windowsFirewallMenuItem_Click);
        this.windowsFirewallToolStripMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.windowsFirewallToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // HelpMenuItem
        // 
        this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHelpToolStripMenuItem,
            this.aboutToolStripMenuItem});
        this.HelpMenuItem.Name = "HelpMenuItem";
        this.HelpMenuItem.Size = new System.Drawing.Size(40, 20);
        this.HelpMenuItem.Text = "Help";
        // 
        // showHelpToolStripMenuItem
        // 
        this.showHelpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showHelpToolStripMenuItem.Image")));
        this.showHelpToolStripMenuItem.Name = "showHelpToolStripMenuItem";
        this.showHelpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
        this.showHelpToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
        this.showHelpToolStripMenuItem.Tag = "16";
        this.showHelpToolStripMenuItem.Text = "Show Help";
        this.showHelpToolStripMenuItem.Click += new System.EventHandler(this.showHelpToolStripMenuItem_Click);
        this.showHelpToolStripMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.showHelpToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // aboutToolStripMenuItem
        // 
        this.aboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.Image")));
        this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
        this.aboutToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
        this.aboutToolStripMenuItem.Tag = "17";
        this.aboutToolStripMenuItem.Text = "About";
        this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
        this.aboutToolStripMenuItem.MouseEnter += new System.EventHandler(this.mainMenuItemMouseEnter);
        this.aboutToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // panel3
        // 
        this.panel3.Controls.Add(this.splitContainer2);
        this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel3.Location = new System.Drawing.Point(0, 0);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(688, 680);
        this.panel3.TabIndex = 22;
        // 
        // splitContainer2
        // 
        this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.splitContainer2.Location = new System.Drawing.Point(0, 0);
        this.splitContainer2.Name = "splitContainer2";
        this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // splitContainer2.Panel1
        // 
        this.splitContainer2.Panel1.Controls.Add(this.listViewNetworks);
        this.splitContainer2.Panel1.Controls.Add(this.panelHeader1);
        // 
        // splitContainer2.Panel2
        // 
        this.splitContainer2.Panel2.Controls.Add(this.listViewRoutes);
        this.splitContainer2.Panel2.Controls.Add(this.panelHeader3);
        this.splitContainer2.Size = new System.Drawing.Size(688, 680);
        this.splitContainer2.SplitterDistance = 403;
        this.splitContainer2.TabIndex = 0;
        // 
        // listViewNetworks
        // 
        this.listViewNetworks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader15,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
        this.listViewNetworks.ContextMenuStrip = this.networksListMenu;
        this.listViewNetworks.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listViewNetworks.FullRowSelect = true;
        this.listViewNetworks.GridLines = true;
        this.listViewNetworks.HideSelection = false;
        this.listViewNetworks.Location = new System.Drawing.Point(0, 20);
        this.listViewNetworks.MultiSelect = false;
        this.listViewNetworks.Name = "listViewNetworks";
        this.listViewNetworks.Size = new System.Drawing.Size(688, 383);
        this.listViewNetworks.TabIndex = 21;
        this.listViewNetworks.Tag = "1";
        this.listViewNetworks.UseCompatibleStateImageBehavior = false;
        this.listViewNetworks.View = System.Windows.Forms.View.Details;
        this.listViewNetworks.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.networkList_ColumnClick);
        this.listViewNetworks.Enter += new System.EventHandler(this.listViewNetworks_Enter);
        this.listViewNetworks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewNetworks_KeyDown);
        this.listViewNetworks.Leave += new System.EventHandler(this.toolTipMouseLeave);
        this.listViewNetworks.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.networkList_MouseDoubleClick);
        this.listViewNetworks.MouseEnter += new System.EventHandler(this.networkList_MouseEnter);
        this.listViewNetworks.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "IP Address";
        this.columnHeader1.Width = 100;
        // 
        // columnHeader15
        // 
        this.columnHeader15.Text = "IP Address";
        this.columnHeader15.Width = 120;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "Subnet Mask";
        this.columnHeader2.Width = 100;
        // 
        // columnHeader3
        // 
        this.columnHeader3.Text = "Default Gateway";
        this.columnHeader3.Width = 100;
        // 
        // columnHeader4
        // 
        this.columnHeader4.Text = "GW Cost Metric";
        this.columnHeader4.Width = 100;
        // 
        // columnHeader5
        // 
        this.columnHeader5.Text = "IP Metric";
        this.columnHeader5.Width = 100;
        // 
        // columnHeader6
        // 
        this.columnHeader6.Text = "DNS Address";
        this.columnHeader6.Width = 100;
        // 
        // columnHeader7
        // 
        this.columnHeader7.Text = "Comment";
        this.columnHeader7.Width = 200;
        // 
        // panelHeader1
        // 
        this.panelHeader1.BackColor = System.Drawing.Color.LightSkyBlue;
        this.panelHeader1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panelHeader1.Controls.Add(this.labelHeader1);
        this.panelHeader1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelHeader1.Location = new System.Drawing.Point(0, 0);
        this.panelHeader1.Name = "panelHeader1";
        this.panelHeader1.Size = new System.Drawing.Size(688, 20);
        this.panelHeader1.TabIndex = 22;
        // 
        // labelHeader1
        // 
        this.labelHeader1.AutoSize = true;
        this.labelHeader1.BackColor = System.Drawing.Color.LightSkyBlue;
        this.labelHeader1.Location = new System.Drawing.Point(3, 2);
        this.labelHeader1.Name = "labelHeader1";
        this.labelHeader1.Size = new System.Drawing.Size(133, 13);
        this.labelHeader1.TabIndex = 18;
        this.labelHeader1.Text = "Available IP Configurations";
        // 
        // listViewRoutes
        // 
        this.listViewRoutes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader12,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader13,
            this.columnHeader14});
        this.listViewRoutes.ContextMenuStrip = this.routeListMenu;
        this.listViewRoutes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listViewRoutes.FullRowSelect = true;
        this.listViewRoutes.GridLines = true;
        this.listViewRoutes.HideSelection = false;
        this.listViewRoutes.Location = new System.Drawing.Point(0, 20);
        this.listViewRoutes.MultiSelect = false;
        this.listViewRoutes.Name = "listViewRoutes";
        this.listViewRoutes.Size = new System.Drawing.Size(688, 253);
        this.listViewRoutes.TabIndex = 21;
        this.listViewRoutes.Tag = "2";
        this.listViewRoutes.UseCompatibleStateImageBehavior = false;
        this.listViewRoutes.View = System.Windows.Forms.View.Details;
        this.listViewRoutes.Click += new System.EventHandler(this.listViewRoutes_Click);
        this.listViewRoutes.Enter += new System.EventHandler(this.listViewNetworks_Enter);
        this.listViewRoutes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listViewRoutes_KeyUp);
        this.listViewRoutes.Leave += new System.EventHandler(this.toolTipMouseLeave);
        this.listViewRoutes.MouseEnter += new System.EventHandler(this.networkList_MouseEnter);
        this.listViewRoutes.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // columnHeader8
        // 
        this.columnHeader8.Text = "IP Network";
        this.columnHeader8.Width = 120;
        // 
        // columnHeader9
        // 
        this.columnHeader9.Text = "Nexthop";
        this.columnHeader9.Width = 100;
        // 
        // columnHeader12
        // 
        this.columnHeader12.Text = "Proto";
        this.columnHeader12.Width = 80;
        // 
        // columnHeader10
        // 
        this.columnHeader10.Text = "IfIndex";
        this.columnHeader10.Width = 100;
        // 
        // columnHeader11
        // 
        this.columnHeader11.Text = "Metric";
        this.columnHeader11.Width = 100;
        // 
        // columnHeader13
        // 
        this.columnHeader13.Text = "Age";
        this.columnHeader13.Width = 80;
        // 
        // columnHeader14
        // 
        this.columnHeader14.Text = "Persistent";
        this.columnHeader14.Width = 80;
        // 
        // routeListMenu
        // 
        this.routeListMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRouteItem,
            this.modifyRouteItem,
            this.deleteRouteItem,
            this.toolStripMenuItem3,
            this.showLocalRoutesItem,
            this.toolStripMenuItem8,
            this.refreshViewsToolStripMenuItem});
        this.routeListMenu.Name = "routeListMenu";
        this.routeListMenu.Size = new System.Drawing.Size(176, 148);
        this.routeListMenu.Tag = "";
        this.routeListMenu.Opening += new System.ComponentModel.CancelEventHandler(this.routeListMenu_Opening);
        // 
        // addRouteItem
        // 
        this.addRouteItem.Image = ((System.Drawing.Image)(resources.GetObject("addRouteItem.Image")));
        this.addRouteItem.Name = "addRouteItem";
        this.addRouteItem.Size = new System.Drawing.Size(175, 22);
        this.addRouteItem.Tag = "0";
        this.addRouteItem.Text = "Add Route...";
        this.addRouteItem.Click += new System.EventHandler(this.addRouteItem_Click);
        // 
        // modifyRouteItem
        // 
        this.modifyRouteItem.Name = "modifyRouteItem";
        this.modifyRouteItem.Size = new System.Drawing.Size(175, 22);
        this.modifyRouteItem.Tag = "1";
        this.modifyRouteItem.Text = "Modify Route...";
        this.modifyRouteItem.Click += new System.EventHandler(this.modifyRouteItem_Click);
        // 
        // deleteRouteItem
        // 
        this.deleteRouteItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteRouteItem.Image")));
        this.deleteRouteItem.Name = "deleteRouteItem";
        this.deleteRouteItem.Size = new System.Drawing.Size(175, 22);
        this.deleteRouteItem.Tag = "2";
        this.deleteRouteItem.Text = "Delete Route...";
        this.deleteRouteItem.Click += new System.EventHandler(this.deleteRouteToolStripMenuItem_Click);
        // 
        // toolStripMenuItem3
        // 
        this.toolStripMenuItem3.Name = "toolStripMenuItem3";
        this.toolStripMenuItem3.Size = new System.Drawing.Size(172, 6);
        // 
        // showLocalRoutesItem
        // 
        this.showLocalRoutesItem.Name = "showLocalRoutesItem";
        this.showLocalRoutesItem.Size = new System.Drawing.Size(175, 22);
        this.showLocalRoutesItem.Text = "Show Local Routes";
        this.showLocalRoutesItem.Click += new System.EventHandler(this.showLocalRoutesItem_Click);
        // 
        // toolStripMenuItem8
        // 
        this.toolStripMenuItem8.Name = "toolStripMenuItem8";
        this.toolStripMenuItem8.Size = new System.Drawing.Size(172, 6);
        // 
        // refreshViewsToolStripMenuItem
        // 
        this.refreshViewsToolStripMenuItem.Name = "refreshViewsToolStripMenuItem";
        this.refreshViewsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
        this.refreshViewsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
        this.refreshViewsToolStripMenuItem.Text = "Refresh Views";
        this.refreshViewsToolStripMenuItem.Click += new System.EventHandler(this.refreshViewsToolStripMenuItem_Click);
        // 
        // panelHeader3
        // 
        this.panelHeader3.BackColor = System.Drawing.Color.LightSkyBlue;
        this.panelHeader3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panelHeader3.Controls.Add(this.labelHeader3);
        this.panelHeader3.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelHeader3.Location = new System.Drawing.Point(0, 0);
        this.panelHeader3.Name = "panelHeader3";
        this.panelHeader3.Size = new System.Drawing.Size(688, 20);
        this.panelHeader3.TabIndex = 22;
        // 
        // labelHeader3
        // 
        this.labelHeader3.AutoSize = true;
        this.labelHeader3.BackColor = System.Drawing.Color.LightSkyBlue;
        this.labelHeader3.Location = new System.Drawing.Point(3, 2);
        this.labelHeader3.Name = "labelHeader3";
        this.labelHeader3.Size = new System.Drawing.Size(54, 13);
        this.labelHeader3.TabIndex = 18;
        this.labelHeader3.Text = "IP Routes";
        // 
        // interfaceTreeMenu
        // 
        this.interfaceTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iPbyDHCP,
            this.renewIP,
            this.staticIP,
            this.addSecondaryIPAddress,
            this.deleteSecondaryIPAddress,
            this.setInterfaceStatus,
            this.toolStripSeparator1,
            this.defaultInterface,
            this.toolStripSeparator3,
            this.expandAllNodes,
            this.expandConnectedNode,
            this.toolStripSeparator2,
            this.RefreshNetworks,
            this.toolStripSeparator4,
            this.copyToClipboard});
        this.interfaceTreeMenu.Name = "contextMenutreeViewInterfaces";
        this.interfaceTreeMenu.Size = new System.Drawing.Size(254, 270);
        this.interfaceTreeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenutreeViewInterfaces_Opening);
        // 
        // iPbyDHCP
        // 
        this.iPbyDHCP.Name = "iPbyDHCP";
        this.iPbyDHCP.Size = new System.Drawing.Size(253, 22);
        this.iPbyDHCP.Tag = "0";
        this.iPbyDHCP.Text = "Configure Dynamic IP (by DHCP)...";
        this.iPbyDHCP.Click += new System.EventHandler(this.IPbyDHCP_Click);
        this.iPbyDHCP.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.iPbyDHCP.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // renewIP
        // 
        this.renewIP.Name = "renewIP";
        this.renewIP.Size = new System.Drawing.Size(253, 22);
        this.renewIP.Tag = "1";
        this.renewIP.Text = "Renew IP (Renew DHCP Lease)";
        this.renewIP.Click += new System.EventHandler(this.renewIP_Click);
        // 
        // staticIP
        // 
        this.staticIP.Image = ((System.Drawing.Image)(resources.GetObject("staticIP.Image")));
        this.staticIP.Name = "staticIP";
        this.staticIP.Size = new System.Drawing.Size(253, 22);
        this.staticIP.Tag = "2";
        this.staticIP.Text = "Configure Static IP";
        this.staticIP.Click += new System.EventHandler(this.staticIP_Click);
        this.staticIP.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.staticIP.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // addSecondaryIPAddress
        // 
        this.addSecondaryIPAddress.Name = "addSecondaryIPAddress";
        this.addSecondaryIPAddress.Size = new System.Drawing.Size(253, 22);
        this.addSecondaryIPAddress.Tag = "3";
        this.addSecondaryIPAddress.Text = "Add Secondary IP Address";
        this.addSecondaryIPAddress.Click += new System.EventHandler(this.addSecondaryIPAddress_Click);
        this.addSecondaryIPAddress.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.addSecondaryIPAddress.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // deleteSecondaryIPAddress
        // 
        this.deleteSecondaryIPAddress.Name = "deleteSecondaryIPAddress";
        this.deleteSecondaryIPAddress.Size = new System.Drawing.Size(253, 22);
        this.deleteSecondaryIPAddress.Tag = "4";
        this.deleteSecondaryIPAddress.Text = "Delete Secondary IP Address...";
        this.deleteSecondaryIPAddress.Click += new System.EventHandler(this.deleteSecondaryIPAddress_Click);
        this.deleteSecondaryIPAddress.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.deleteSecondaryIPAddress.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // setInterfaceStatus
        // 
        this.setInterfaceStatus.Name = "setInterfaceStatus";
        this.setInterfaceStatus.Size = new System.Drawing.Size(253, 22);
        this.setInterfaceStatus.Tag = "5";
        this.setInterfaceStatus.Text = "Disable Interface...";
        this.setInterfaceStatus.Click += new System.EventHandler(this.setInterfaceStatus_Click);
        this.setInterfaceStatus.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.setInterfaceStatus.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(250, 6);
        // 
        // defaultInterface
        // 
        this.defaultInterface.Name = "defaultInterface";
        this.defaultInterface.Size = new System.Drawing.Size(253, 22);
        this.defaultInterface.Tag = "6";
        this.defaultInterface.Text = "Set As Default Interface";
        this.defaultInterface.Click += new System.EventHandler(this.DefaultInterface_Click);
        this.defaultInterface.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.defaultInterface.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(250, 6);
        // 
        // expandAllNodes
        // 
        this.expandAllNodes.Name = "expandAllNodes";
        this.expandAllNodes.Size = new System.Drawing.Size(253, 22);
        this.expandAllNodes.Tag = "7";
        this.expandAllNodes.Text = "Expand All Nodes";
        this.expandAllNodes.Click += new System.EventHandler(this.expandAllNodes_Click);
        this.expandAllNodes.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.expandAllNodes.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // expandConnectedNode
        // 
        this.expandConnectedNode.Name = "expandConnectedNode";
        this.expandConnectedNode.Size = new System.Drawing.Size(253, 22);
        this.expandConnectedNode.Tag = "8";
        this.expandConnectedNode.Text = "Expand Connected Nodes";
        this.expandConnectedNode.Click += new System.EventHandler(this.expandConnectedNode_Click);
        this.expandConnectedNode.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.expandConnectedNode.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(250, 6);
        // 
        // RefreshNetworks
        // 
        this.RefreshNetworks.Image = ((System.Drawing.Image)(resources.GetObject("RefreshNetworks.Image")));
        this.RefreshNetworks.Name = "RefreshNetworks";
        this.RefreshNetworks.ShortcutKeyDisplayString = "F5";
        this.RefreshNetworks.ShortcutKeys = System.Windows.Forms.Keys.F5;
        this.RefreshNetworks.Size = new System.Drawing.Size(253, 22);
        this.RefreshNetworks.Tag = "9";
        this.RefreshNetworks.Text = "Refresh Views";
        this.RefreshNetworks.Click += new System.EventHandler(this.refreshInterfaces2_Click);
        this.RefreshNetworks.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.RefreshNetworks.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(250, 6);
        // 
        // copyToClipboard
        // 
        this.copyToClipboard.Name = "copyToClipboard";
        this.copyToClipboard.Size = new System.Drawing.Size(253, 22);
        this.copyToClipboard.Tag = "10";
        this.copyToClipboard.Text = "Copy To Clipboard";
        this.copyToClipboard.Click += new System.EventHandler(this.copyToClipboard_Click);
        this.copyToClipboard.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.copyToClipboard.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // splitContainer1
        // 
        this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.splitContainer1.Location = new System.Drawing.Point(0, 24);
        this.splitContainer1.Name = "splitContainer1";
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.Controls.Add(this.panel3);
        this.splitContainer1.Size = new System.Drawing.Size(1008, 680);
        this.splitContainer1.SplitterDistance = 316;
        this.splitContainer1.TabIndex = 17;
        // 
        // splitContainer3
        // 
        this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this.splitContainer3.Location = new System.Drawing.Point(0, 0);
        this.splitContainer3.Name = "splitContainer3";
        this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // splitContainer3.Panel1
        // 
        this.splitContainer3.Panel1.Controls.Add(this.labelHeader0);
        this.splitContainer3.Panel1.Controls.Add(this.treeViewInterfaces);
        this.splitContainer3.Panel1.Controls.Add(this.panelHeader0);
        // 
        // splitContainer3.Panel2
        // 
        this.splitContainer3.Panel2.Controls.Add(this.listViewCInterfaces);
        this.splitContainer3.Panel2.Controls.Add(this.panelHeader2);
        this.splitContainer3.Size = new System.Drawing.Size(316, 680);
        this.splitContainer3.SplitterDistance = 403;
        this.splitContainer3.TabIndex = 0;
        // 
        // labelHeader0
        // 
        this.labelHeader0.AutoSize = true;
        this.labelHeader0.BackColor = System.Drawing.Color.LightSkyBlue;
        this.labelHeader0.Location = new System.Drawing.Point(3, 3);
        this.labelHeader0.Name = "labelHeader0";
        this.labelHeader0.Size = new System.Drawing.Size(117, 13);
        this.labelHeader0.TabIndex = 24;
        this.labelHeader0.Text = "Detailed Interface View";
        // 
        // treeViewInterfaces
        // 
        this.treeViewInterfaces.ContextMenuStrip = this.interfaceTreeMenu;
        this.treeViewInterfaces.Dock = System.Windows.Forms.DockStyle.Fill;
        this.treeViewInterfaces.HideSelection = false;
        this.treeViewInterfaces.Location = new System.Drawing.Point(0, 20);
        this.treeViewInterfaces.Name = "treeViewInterfaces";
        this.treeViewInterfaces.Size = new System.Drawing.Size(316, 383);
        this.treeViewInterfaces.TabIndex = 23;
        this.treeViewInterfaces.Tag = "0";
        this.treeViewInterfaces.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewInterfaces_AfterSelect);
        this.treeViewInterfaces.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewInterfaces_NodeMouseClick);
        this.treeViewInterfaces.DoubleClick += new System.EventHandler(this.treeViewInterfaces_DoubleClick);
        this.treeViewInterfaces.Enter += new System.EventHandler(this.treeViewInterfaces_Enter);
        this.treeViewInterfaces.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewInterfaces_KeyDown);
        this.treeViewInterfaces.Leave += new System.EventHandler(this.toolTipMouseLeave);
        this.treeViewInterfaces.MouseEnter += new System.EventHandler(this.treeViewInterfaces_MouseEnter);
        this.treeViewInterfaces.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // panelHeader0
        // 
        this.panelHeader0.BackColor = System.Drawing.Color.LightSkyBlue;
        this.panelHeader0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panelHeader0.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelHeader0.Location = new System.Drawing.Point(0, 0);
        this.panelHeader0.Name = "panelHeader0";
        this.panelHeader0.Size = new System.Drawing.Size(316, 20);
        this.panelHeader0.TabIndex = 0;
        // 
        // listViewCInterfaces
        // 
        this.listViewCInterfaces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCIndex,
            this.columnHeaderCIP,
            this.columnHeaderCDHCP,
            this.columnHeaderCDescription});
        this.listViewCInterfaces.ContextMenuStrip = this.compactInterfacesMenu;
        this.listViewCInterfaces.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listViewCInterfaces.FullRowSelect = true;
        this.listViewCInterfaces.GridLines = true;
        this.listViewCInterfaces.Location = new System.Drawing.Point(0, 20);
        this.listViewCInterfaces.MultiSelect = false;
        this.listViewCInterfaces.Name = "listViewCInterfaces";
        this.listViewCInterfaces.Size = new System.Drawing.Size(316, 253);
        this.listViewCInterfaces.TabIndex = 24;
        this.listViewCInterfaces.Tag = "3";
        this.listViewCInterfaces.UseCompatibleStateImageBehavior = false;
        this.listViewCInterfaces.View = System.Windows.Forms.View.Details;
        this.listViewCInterfaces.SelectedIndexChanged += new System.EventHandler(this.listViewCInterfaces_SelectedIndexChanged);
        this.listViewCInterfaces.DoubleClick += new System.EventHandler(this.listViewCInterfaces_DoubleClick);
        this.listViewCInterfaces.MouseEnter += new System.EventHandler(this.networkList_MouseEnter);
        this.listViewCInterfaces.MouseLeave += new System.EventHandler(this.toolTipMouseLeave);
        // 
        // columnHeaderCIndex
        // 
        this.columnHeaderCIndex.Text = "Index";
        // 
        // columnHeaderCIP
        // 
        this.columnHeaderCIP.Text = "IP Address";
        this.columnHeaderCIP.Width = 100;
        // 
        // columnHeaderCDHCP
        // 
        this.columnHeaderCDHCP.Text = "DHCP";
        this.columnHeaderCDHCP.Width = 50;
        // 
        // columnHeaderCDescription
        // 
        this.columnHeaderCDescription.Text = "Description";
        this.columnHeaderCDescription.Width = 200;
        // 
        // compactInterfacesMenu
        // 
        this.compactInterfacesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureDynamicIPbyDHCPItem,
            this.configureStaticIPItem,
            this.toolStripMenuItem5,
            this.refreshInterfacesItem});
        this.compactInterfacesMenu.Name = "cInterfacesMenu";
        this.compactInterfacesMenu.Size = new System.Drawing.Size(257, 98);
        this.compactInterfacesMenu.Opening += new System.ComponentModel.CancelEventHandler(this.compactInterfacesMenu_Opening);
        // 
        // configureDynamicIPbyDHCPItem
        // 
        this.configureDynamicIPbyDHCPItem.Name = "configureDynamicIPbyDHCPItem";
        this.configureDynamicIPbyDHCPItem.Size = new System.Drawing.Size(256, 22);
        this.configureDynamicIPbyDHCPItem.Tag = "0";
        this.configureDynamicIPbyDHCPItem.Text = "Configure Dynamic IP (by DHCP) ...";
        this.configureDynamicIPbyDHCPItem.Click += new System.EventHandler(this.IPbyDHCP_Click);
        this.configureDynamicIPbyDHCPItem.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.configureDynamicIPbyDHCPItem.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // configureStaticIPItem
        // 
        this.configureStaticIPItem.Image = ((System.Drawing.Image)(resources.GetObject("configureStaticIPItem.Image")));
        this.configureStaticIPItem.Name = "configureStaticIPItem";
        this.configureStaticIPItem.Size = new System.Drawing.Size(256, 22);
        this.configureStaticIPItem.Tag = "2";
        this.configureStaticIPItem.Text = "Configure Static IP ...";
        this.configureStaticIPItem.Click += new System.EventHandler(this.staticIP_Click);
        this.configureStaticIPItem.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.configureStaticIPItem.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // toolStripMenuItem5
        // 
        this.toolStripMenuItem5.Name = "toolStripMenuItem5";
        this.toolStripMenuItem5.Size = new System.Drawing.Size(253, 6);
        // 
        // refreshInterfacesItem
        // 
        this.refreshInterfacesItem.Image = ((System.Drawing.Image)(resources.GetObject("refreshInterfacesItem.Image")));
        this.refreshInterfacesItem.Name = "refreshInterfacesItem";
        this.refreshInterfacesItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
        this.refreshInterfacesItem.Size = new System.Drawing.Size(256, 22);
        this.refreshInterfacesItem.Tag = "9";
        this.refreshInterfacesItem.Text = "Refresh Views";
        this.refreshInterfacesItem.Click += new System.EventHandler(this.refreshInterfaces2_Click);
        this.refreshInterfacesItem.MouseEnter += new System.EventHandler(this.interfaceTreeMenuMouseEnter);
        this.refreshInterfacesItem.MouseLeave += new System.EventHandler(this.interfaceTreeMenuMouseLeave);
        // 
        // panelHeader2
        // 
        this.panelHeader2.BackColor = System.Drawing.Color.LightSkyBlue;
        this.panelHeader2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panelHeader2.Controls.Add(this.labelHeader2);
        this.panelHeader2.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelHeader2.Location = new System.Drawing.Point(0, 0);
        this.panelHeader2.Name = "panelHeader2";
        this.panelHeader2.Size = new System.Drawing.Size(316, 20);
        this.panelHeader2.TabIndex = 23;
        // 
        // labelHeader2
        // 
        this.labelHeader2.AutoSize = true;
        this.labelHeader2.BackColor = System.Drawing.Color.LightSkyBlue;
        this.labelHeader2.Location = new System.Drawing.Point(3, 2);
        this.labelHeader2.Name = "labelHeader2";
        this.labelHeader2.Size = new System.Drawing.Size(120, 13);
        this.labelHeader2.TabIndex = 18;
        this.labelHeader2.Text = "Compact Interface View";
        // 
        // openFileDialog1
        // 
        this.openFileDialog1.FileName = "openFileDialog1";
        this.openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
        // 
        // saveFileDialog1
        // 
        this.saveFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
        // 
        // helpProvider1
        // 
        this.helpProvider1.HelpNamespace = "winipconfig.chm";
        // 
        // notifyIcon
        // 
        this.notifyIcon.ContextMenuStrip = this.notifyIconMenu;
        this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
        this.notifyIcon.Text = "notifyIcon1";
        this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
        // 
        // notifyIconMenu
        // 
        this.notifyIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.aboutToolStripMenuItem1,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
        this.notifyIconMenu.Name = "notifyIconMenu";
        this.notifyIconMenu.Size = new System.Drawing.Size(108, 76);
        // 
        // showToolStripMenuItem
        // 
        this.showToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showToolStripMenuItem.Image")));
        this.showToolStripMenuItem.Name = "showToolStripMenuItem";
        this.showToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
        this.showToolStripMenuItem.Text = "Show";
        this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
        // 
        // aboutToolStripMenuItem1
        // 
        this.aboutToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem1.Image")));
        this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
        this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
        this.aboutToolStripMenuItem1.Text = "About";
        this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
        // 
        // toolStripMenuItem2
        // 
        this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        this.toolStripMenuItem2.Size = new System.Drawing.Size(104, 6);
        // 
        // exitToolStripMenuItem
        // 
        this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
        this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
        this.exitToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
        this.exitToolStripMenuItem.Text = "Close";
        this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
        // 
        // timerRefresh
        // 
        this.timerRefresh.Interval = 1000;
        this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
        // 
        // timerRegisterHotkey
        // 
        this.timerRegisterHotkey.Interval = 1000;
        this.timerRegisterHotkey.Tick += new System.EventHandler(this.timerRegisterHotkey_Tick);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1008, 730);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.mainMenu);
        this.Controls.Add(this.splitContainer1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MainMenuStrip = this.mainMenu;
        this.Name = "MainForm";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "WinIPConfig 2012";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_Closing);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
        this.Shown += new System.EventHandler(this.mainForm_Shown);
        this.Resize += new System.EventHandler(this.mainForm_Resize);
        this.networksListMenu.ResumeLayout(false);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.mainMenu.ResumeLayout(false);
        this.mainMenu.PerformLayout();
        this.panel3.ResumeLayout(false);
        this.splitContainer2.Panel1.ResumeLayout(false);
        this.splitContainer2.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
        this.splitContainer2.ResumeLayout(false);
        this.panelHeader1.ResumeLayout(false);
        this.panelHeader1.PerformLayout();
        this.routeListMenu.ResumeLayout(false);
        this.panelHeader3.ResumeLayout(false);
        this.panelHeader3.PerformLayout();
        this.interfaceTreeMenu.ResumeLayout(false);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        this.splitContainer1.ResumeLayout(false);
        this.splitContainer3.Panel1.ResumeLayout(false);
        this.splitContainer3.Panel1.PerformLayout();
        this.splitContainer3.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
        this.splitContainer3.ResumeLayout(false);
        this.compactInterfacesMenu.ResumeLayout(false);
        this.panelHeader2.ResumeLayout(false);
        this.panelHeader2.PerformLayout();
        this.notifyIconMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Lets other code read or replace the text of the left status label.
    /// </summary>
    public string statusMessage
    {
        get { return statusLabel.Text; }
        set { statusLabel.Text = value; }
    }

    /// <summary>
    /// Order matters: settings are adjusted before ActivateOptions, ActivateOptions resets the
    /// header colour before the elevation check may change it, and the colour is painted only after
    /// that check.
    /// </summary>
    public MainForm()
    {
        InitializeComponent();
        // Windows versions with a major number of 5 or lower leave both elevation flags false, so
        // no shield images or elevation prompts appear there.
        FlagIsVistaOrAbove = Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major > 5;
        MyCmdLine = new CmdLine();
        FlagStartHidden = MyCmdLine.fStartHidden;
        // Starting hidden from the command line forces tray mode on, so the window can be brought
        // back from the tray icon, and shows the About form as a non-modal splash.
        if (FlagStartHidden)
        {
            Settings.Default.minimizeIntoTNA = true;
            About splash = new About(true);
            splash.Show();
        }
        if (FlagStartHiddenWithoutSplash)
        {
            Settings.Default.minimizeIntoTNA = true;
        }
        importMenuItem.Visible = !Settings.Default.hideImportMenuItem;
        // The literal "$MyDocs" in the stored path stands for the user's Personal folder, to which
        // a WinIpConfig subfolder is appended.
        if (Settings.Default.iPDatabaseFilePath.Equals("$MyDocs"))
        {
            Settings.Default.iPDatabaseFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\WinIpConfig";
        }
        // A zero stored size means no size was ever saved, so the current form size is stored for
        // mainForm_Shown to apply.
        if (Settings.Default.Size == new Size(0, 0))
        {
            Settings.Default.Size = Size;
        }
        ActivateOptions();
        MyIfTree = new FillIfTree();
        // Only the path is set here; the file is read later in mainForm_Shown, after the window
        // exists, so a read error can be shown in a message box.
        myIPConfig = new IPConfig(Path.Combine(Settings.Default.iPDatabaseFilePath, Settings.Default.iPDatabaseFileName));
        myIPConfig.IPConfigListView = listViewNetworks;
        myIPHelper = new IPHelper();
        myIPHelper.MyGetIpv4AddrTable();
        Params = new FillIfTree.Params();
        mySelectedNode = new TreeNode();
        // The compact list pane stays collapsed unless the showCompactView setting is on.
        splitContainer3.Panel2Collapsed = !Settings.Default.showCompactView;
        timerRefresh.Start();
        timerRefresh.Enabled = true;
        if (FlagIsVistaOrAbove)
        {
            UACHelper uacHelper = new UACHelper();
            // Either check counts as elevated; only when both fail does every reconfiguring menu
            // item get the shield image and the request flag get set.
            FlagIsElevated = uacHelper.IsProcessElevated() || uacHelper.IsRunAsAdmin();
            if (!FlagIsElevated)
            {
                iPbyDHCP.Image = uacHelper.GetUacShieldImage();
                staticIP.Image = uacHelper.GetUacShieldImage();
                addSecondaryIPAddress.Image = uacHelper.GetUacShieldImage();
                setInterfaceStatus.Image = uacHelper.GetUacShieldImage();
                configureDynamicIPbyDHCPItem.Image = uacHelper.GetUacShieldImage();
                configureStaticIPItem.Image = uacHelper.GetUacShieldImage();
                configureDefaultInterfaceToolStripMenuItem.Image = uacHelper.GetUacShieldImage();
                addRouteItem.Image = uacHelper.GetUacShieldImage();
                modifyRouteItem.Image = uacHelper.GetUacShieldImage();
                deleteRouteItem.Image = uacHelper.GetUacShieldImage();
                FlagRequestUacElevation = true;
            }
            else
            {
                MyHeaderColor = Color.SandyBrown;
            }
        }
        panelHeader0.BackColor = MyHeaderColor;
        panelHeader1.BackColor = MyHeaderColor;
        panelHeader2.BackColor = MyHeaderColor;
        panelHeader3.BackColor = MyHeaderColor;
        labelHeader0.BackColor = MyHeaderColor;
        labelHeader1.BackColor = MyHeaderColor;
        labelHeader2.BackColor = MyHeaderColor;
        labelHeader3.BackColor = MyHeaderColor;
        // Hotkeys are registered from timerRegisterHotkey_Tick, which stops itself after its first
        // tick, about one second after construction.
        if (Settings.Default.enableLaunchInfo || Settings.Default.enableLaunchConfig)
        {
            timerRegisterHotkey.Enabled = true;
            timerRegisterHotkey.Start();
        }
    }

    /// <summary>
    /// Asks whether to restart with administrator rights; on OK it starts this executable again
    /// through the shell with the runas verb. Application.Exit raises FormClosing with
    /// CloseReason.ApplicationExitCall, so mainForm_Closing saves settings and the list while
    /// OnFormClosing skips its tray prompt. If Process.Start throws, for example because the
    /// elevation prompt was declined, the catch still exits. The message box is owned by a new
    /// TopMost form, which keeps it above other windows.
    /// </summary>
    private void LaunchElevated()
    {
        if (MessageBox.Show(new Form() { TopMost = true }, "WinIPConfig requires UAC elevation in order to perform IP reconfiguration tasks.\n\nClick \"Ok\" to restart WinIPConfig now with administrator rights.\nClick \"Cancel\" to keep the program running without UAC elevation.", confirmMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, 0, "winipconfig.chm", HelpNavigator.TopicId, uacElevationHelp) == DialogResult.OK)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = Application.ExecutablePath;
            startInfo.Verb = "runas";
            try
            {
                Application.Exit();
                Process.Start(startInfo);
            }
            catch
            {
                Application.Exit();
            }
        }
    }

    /// <summary>
    /// Shows one line per operational interface that has IPv4 properties: the first address
    /// GetAdaptersInfo reports for it, followed by the description and, when present, the hardware
    /// address in brackets. Any exception ends the scan silently, so the box lists whatever was
    /// gathered before it.
    /// </summary>
    private void ShowPopupInfo()
    {
        string addressList = string.Empty;
        try
        {
            IP_ADAPTER_INFO_EX adapterInfo = new IP_ADAPTER_INFO_EX();
            IPHelper ipHelper = new IPHelper();
            string description = string.Empty;
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in interfaces)
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties properties = networkInterface.GetIPProperties();
                    if (properties.GetIPv4Properties() != null)
                    {
                        PhysicalAddress physicalAddress = networkInterface.GetPhysicalAddress();
                        description = networkInterface.Description;
                        // Interfaces with no hardware address produce an empty string here and
                        // show the description alone.
                        if (!string.IsNullOrEmpty(physicalAddress.ToString()))
                        {
                            description = description + " [" + physicalAddress.ToString() + "]";
                        }
                        // The same adapterInfo structure is reused for every interface, with only
                        // AdapterName replaced by the interface Id before each lookup.
                        adapterInfo.adapterInfo.AdapterName = networkInterface.Id;
                        ipHelper.GetAdaptersInfo(ref adapterInfo);
                        addressList = addressList + adapterInfo.IpAddressList2[0].IpAddress.Address + " (" + description + ")\n";
                    }
                }
            }
        }
        catch
        {
        }
        MessageBox.Show(new Form() { TopMost = true }, "Active IP addresses on this machine:\n" + addressList, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Ignores the requested value: while FlagStartHidden is set the form stays minimized, off the
    /// taskbar and hidden, with only the tray icon visible. The show paths clear the flag first, so
    /// their base.Show calls get true through here. Exceptions are swallowed.
    /// </summary>
    protected override void SetVisibleCore(bool value)
    {
        try
        {
            value = !FlagStartHidden;
            if (!value)
            {
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                notifyIcon.Visible = true;
            }
            base.SetVisibleCore(value);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Asks for confirmation only when the user closes the window while tray mode is on; Cancel,
    /// the default button, minimizes and cancels the close. base.OnFormClosing then raises
    /// FormClosing, so mainForm_Closing sees the Cancel flag set here.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (Settings.Default.minimizeIntoTNA && e.CloseReason == CloseReason.UserClosing)
        {
            if (MessageBox.Show(new Form() { TopMost = true }, "WinIPConfig is attached to the Taskbar Notification Area.\n\nClick \"Ok\" to close WinIPConfig now.\nClick \"Cancel\" to minimize the window.", confirmMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, 0, "winipconfig.chm", HelpNavigator.TopicId, closeApplicationHelp) == DialogResult.Cancel)
            {
                WindowState = FormWindowState.Minimized;
                e.Cancel = true;
            }
        }
        base.OnFormClosing(e);
    }

    /// <summary>
    /// Creates a hook and registers each enabled hotkey, both reporting to kbdHook_KeyPressed. When
    /// registration fails the user may turn that hotkey's setting off; the change is persisted only
    /// when settings are saved on closing.
    /// </summary>
    private void InitHotKeys()
    {
        kbdHook = new KeyboardHook();
        kbdHook.KeyPressed += new EventHandler<KeyPressedEventArgs>(kbdHook_KeyPressed);
        if (Settings.Default.enableLaunchInfo && !kbdHook.RegisterHotKey(Settings.Default.launchInfoKey))
        {
            if (MessageBox.Show(new Form() { TopMost = true }, "Failed to register Hotkey (" + Settings.Default.launchInfoKey.ToString() + ").\nThis hotkey is probably already in use, disable it now?", "WinIPConfig", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, 0, "winipconfig.chm", HelpNavigator.TopicId, hotkeyFailedHelp) == DialogResult.OK)
            {
                Settings.Default.enableLaunchInfo = false;
            }
        }
        if (Settings.Default.enableLaunchConfig && !kbdHook.RegisterHotKey(Settings.Default.launchConfigKey))
        {
            if (MessageBox.Show(new Form() { TopMost = true }, "Failed to register Hotkey (" + Settings.Default.launchConfigKey.ToString() + ").\nThis hotkey is probably already in use, disable it now?", "WinIPConfig", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, 0, "winipconfig.chm", HelpNavigator.TopicId, hotkeyFailedHelp) == DialogResult.OK)
            {
                Settings.Default.enableLaunchConfig = false;
            }
        }
    }

    /// <summary>
    /// Appends to ifList the text of each root child whose Tag is a positive int, and returns the
    /// list position of the selected one, or -1. Example: children A (Tag 1), B (Tag 0), C (Tag 2,
    /// selected) give [A, C] and return 1. A missing root or a non-int Tag ends the scan through
    /// the catch with what was gathered so far.
    /// </summary>
    private int GetAvailableInterfaces(ref List<string> ifList)
    {
        int selectedIndex = -1;
        try
        {
            foreach (TreeNode node in treeViewInterfaces.Nodes[0].Nodes)
            {
                if (node.Level == 1 && (int)node.Tag > 0)
                {
                    ifList.Add(node.Text);
                    if (node.IsSelected)
                    {
                        selectedIndex = ifList.Count - 1;
                    }
                }
            }
        }
        catch
        {
        }
        return selectedIndex;
    }

    /// <summary>
    /// Reports whether any child of mySelectedNode has text starting with "DHCP". The tree
    /// selection is cleared during the scan and restored afterwards, even when the scan throws; a
    /// null mySelectedNode gives false.
    /// </summary>
    private bool IsIPByDHCP()
    {
        bool isDhcp = false;
        TreeNode previousNode = treeViewInterfaces.SelectedNode;
        try
        {
            TreeNodeCollection nodes = mySelectedNode.Nodes;
            treeViewInterfaces.SelectedNode = null;
            foreach (TreeNode node in nodes)
            {
                if (node.Text.IndexOf("DHCP") == 0)
                {
                    isDhcp = true;
                    break;
                }
            }
        }
        catch
        {
        }
        treeViewInterfaces.SelectedNode = previousNode;
        return isDhcp;
    }

    private void SelectInterfaceTreeItemByRoute()
    {
        if (listViewRoutes.SelectedItems.Count == 1)
        {
            // The interface-index column holds text such as "0x000b"; replacing 'x' with '0' gives
            // "00000b", which parses as hex 11.
            int ifIndex = int.Parse(listViewRoutes.SelectedItems[0].SubItems[3].Text.Replace('x', '0'), NumberStyles.HexNumber);
            SelectInterfaceNodeByIndex(ifIndex);
        }
    }

    /// <summary>
    /// Clears the selection, then searches each top-level subtree until SearchInterfaceNodeByIndex
    /// selects a match. It returns the text of the top-level node whose subtree held the match, or
    /// empty when nothing matched, in which case nothing stays selected.
    /// </summary>
    private string SelectInterfaceNodeByIndex(int index)
    {
        string nodeText = string.Empty;
        try
        {
            TreeNodeCollection nodes = treeViewInterfaces.Nodes;
            treeViewInterfaces.SelectedNode = null;
            foreach (TreeNode node in nodes)
            {
                if (SearchInterfaceNodeByIndex(node, index))
                {
                    nodeText = node.Text;
                    break;
                }
            }
        }
        catch
        {
        }
        return nodeText;
    }

    /// <summary>
    /// Returns true when any value name under the PersistentRoutes registry key contains route as a
    /// substring. Those names start with destination, mask and gateway separated by commas, so the
    /// "dest,mask,nexthop" key built by FillRouteList matches regardless of the fields that follow.
    /// </summary>
    private bool CheckPersistentRoutes(string route)
    {
        string keyPath = "SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\PersistentRoutes";
        RegistryKey key = Registry.LocalMachine;
        key = key.OpenSubKey(keyPath);
        string[] valueNames = key.GetValueNames();
        key.Close();
        foreach (string valueName in valueNames)
        {
            if (valueName.IndexOf(route) != -1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs route.exe delete hidden and counts the call as successful when it wrote nothing to
    /// standard error. Standard error is read to the end before WaitForExit, which keeps the child
    /// from blocking on a full pipe. A start failure returns false.
    /// </summary>
    private bool DeletePersistentRoute(string route)
    {
        try
        {
            Process process = new Process();
            process.StartInfo.FileName = "route.exe";
            process.StartInfo.Arguments = "delete " + route;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardError = true;
            process.Start();
            string errorOutput = process.StandardError.ReadToEnd();
            process.WaitForExit();
            return string.IsNullOrEmpty(errorOutput);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Builds the confirmation text from the selected rows and remembers the index of the last one.
    /// With MultiSelect off that is the only one. Persistent routes are removed with route.exe
    /// using only the network address. Other routes are removed through DeleteIpForwardEntry with a
    /// forward row built from the row's columns. The route list is reloaded in both cases.
    /// </summary>
    private void DeleteRoute(ListView routeList, bool deleteWithoutConfirmation)
    {
        string message = "Delete selected IP route \"";
        int index = 0;
        foreach (ListViewItem item in routeList.SelectedItems)
        {
            message = message + item.Text + " via " + item.SubItems[1].Text;
            index = item.Index;
        }
        message += "\"?";
        if (deleteWithoutConfirmation || MessageBox.Show(message, confirmMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            pkIPNetwork network = new pkIPNetwork(listViewRoutes.Items[index].Text);
            pkIPAddress nextHop = new pkIPAddress(listViewRoutes.Items[index].SubItems[1].Text);
            IPFORWARDROW forwardRow = new IPFORWARDROW();
            if (listViewRoutes.Items[index].SubItems[6].Text.Equals("persistent"))
            {
                DeletePersistentRoute(network.GetNwAddress().ToString());
            }
            else
            {
                // Destination, mask and next hop are put through HostToNetworkOrder before they go
                // into the forward row.
                forwardRow.dwForwardDest = (uint)IPAddress.HostToNetworkOrder(network.GetNwAddress().ToInt32());
                forwardRow.dwForwardMask = (uint)IPAddress.HostToNetworkOrder(network.GetSubnetMask().ToInt32());
                forwardRow.dwForwardNextHop = (uint)IPAddress.HostToNetworkOrder(nextHop.ToInt32());
                // Same parse as the other index readers: "0x000b" becomes "00000b", which is 11.
                forwardRow.dwForwardIfIndex = uint.Parse(listViewRoutes.Items[index].SubItems[3].Text.Replace('x', '0'), NumberStyles.HexNumber);
                forwardRow.dwForwardPolicy = 0u;
                IPHelper ipHelper = new IPHelper();
                ipHelper.DeleteIpForwardEntry(ref forwardRow);
            }
            FillRouteList();
        }
    }

    /// <summary>
    /// After the user confirms, removes the selected row, marks the list changed, selects the row
    /// that was before it (or the new first row when row 0 went), and rebuilds the address
    /// submenus, whose Tags are row indexes. Example: removing row 3 of 5 selects the row that was
    /// row 2.
    /// </summary>
    private void DeleteIPConfigItem()
    {
        if (listViewNetworks.SelectedItems.Count == 0)
        {
            return;
        }
        string message = "Delete selected IP configuration \"";
        int index = 0;
        foreach (ListViewItem item in listViewNetworks.SelectedItems)
        {
            message = message + item.Text + " " + item.SubItems[2].Text;
            index = item.Index;
        }
        message += "\"?";
        if (MessageBox.Show(message, confirmMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            listViewNetworks.Items.Remove(listViewNetworks.Items[index]);
            myIPConfig.configChanged = true;
            if (listViewNetworks.Items.Count > 0)
            {
                if (index > 0)
                {
                    index--;
                }
                else
                {
                    index = 0;
                }
                listViewNetworks.Items[index].Selected = true;
            }
            addIPItemsToMenu();
        }
    }

    /// <summary>
    /// Recursively finds the level-1 node whose first child holds the wanted interface index after
    /// its ": ", parsed as hex with 'x' turned into '0'. Selecting it raises AfterSelect, which
    /// updates mySelectedNode. An exception inside a node's check returns false for that subtree,
    /// so the caller moves on to the next sibling.
    /// </summary>
    private bool SearchInterfaceNodeByIndex(TreeNode treeNode, int index)
    {
        try
        {
            if (treeNode.Level == 1 && int.Parse(getValueFromNode(treeNode.FirstNode.Text).Replace('x', '0'), NumberStyles.HexNumber) == index)
            {
                treeViewInterfaces.SelectedNode = treeNode;
                return true;
            }
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                if (SearchInterfaceNodeByIndex(childNode, index))
                {
                    return true;
                }
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    private void FillRouteList()
    {
        try
        {
            IPHelper ipHelper = new IPHelper();
            List<IPFORWARDROW> forwardTable = new List<IPFORWARDROW>();
            ipHelper.GetIPForwardTable(ref forwardTable);
            listViewRoutes.Items.Clear();
            foreach (IPFORWARDROW row in forwardTable)
            {
                pkIPAddress nextHop = new pkIPAddress(IPAddress.HostToNetworkOrder((int)row.dwForwardNextHop));
                if (!nextHop.IsLocalHost())
                {
                    if (row.dwForwardType != 3u || Settings.Default.showLocalRoutes && row.dwForwardType == 3u)
                    {
                        pkIPAddress destination = new pkIPAddress((int)row.dwForwardDest, true);
                        pkIPAddress mask = new pkIPAddress((int)row.dwForwardMask, true);
                        ListViewItem item = new ListViewItem(destination.ToString() + "/" + mask.ToPrefix().ToString());
                        item.SubItems.Add(nextHop.ToString());
                        item.SubItems.Add(ipHelper.ipForwardTypeToString(row.dwForwardType));
                        // Four lowercase hex digits after "0x", so 11 becomes "0x000b"; the index
                        // readers elsewhere in this class parse this exact form.
                        item.SubItems.Add("0x" + row.dwForwardIfIndex.ToString("x4"));
                        item.SubItems.Add(row.dwForwardMetric1.ToString());
                        TimeSpan age = TimeSpan.FromSeconds(row.dwForwardAge);
                        item.SubItems.Add(age.ToString());
                        // Key in the "destination,mask,nexthop" form that CheckPersistentRoutes
                        // looks for inside the registry value names.
                        string persistentKey = destination.ToString() + "," + mask.ToString() + "," + nextHop.ToString();
                        if (CheckPersistentRoutes(persistentKey))
                        {
                            item.SubItems.Add("persistent");
                        }
                        else
                        {
                            item.SubItems.Add(string.Empty);
                        }
                        listViewRoutes.Items.Add(item);
                    }
                }
            }
            if (listViewRoutes.Items.Count > 0)
            {
                listViewRoutes.Items[0].Selected = true;
            }
            listViewRoutes.Sorting = SortOrder.Ascending;
            listViewRoutes.Sort();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Copies settings into the menu checks and column widths. With useIpPrefix on, the address and
    /// mask columns get width 0 and the prefix column is shown; otherwise the reverse. Hidden
    /// columns keep their data, so the subitem indexes stay valid. MyHeaderColor is reset here, but
    /// only the constructor copies it onto the headers.
    /// </summary>
    private void ActivateOptions()
    {
        viewOnlyDefaultInterface.Checked = Settings.Default.onlyDefaultInterface;
        viewOnlyConnectedInterfaces.Checked = Settings.Default.onlyConnectedInterfaces;
        showLocalRoutesMainMenuItem.Checked = Settings.Default.showLocalRoutes;
        showInterfaceCompactViewMenuItem.Checked = Settings.Default.showCompactView;
        if (Settings.Default.useIpPrefix)
        {
            listViewNetworks.Columns[0].Width = 0;
            listViewNetworks.Columns[2].Width = 0;
            listViewNetworks.Columns[1].Width = 120;
        }
        else
        {
            listViewNetworks.Columns[0].Width = 100;
            listViewNetworks.Columns[2].Width = 100;
            listViewNetworks.Columns[1].Width = 0;
        }
        importMenuItem.Visible = !Settings.Default.hideImportMenuItem;
        notifyIcon.Visible = Settings.Default.minimizeIntoTNA;
        MyHeaderColor = Color.LightSkyBlue;
    }

    /// <summary>
    /// Picks the target interface in this order: the default interface when one is valid; otherwise
    /// mySelectedNode when showInterfaceSelector is false, or when tree and node selections exist
    /// and alwaysUseInterfaceSelector is off; otherwise a selector dialog over the root node. The
    /// dialog's checkbox stores the chosen name in defaultInterface without setting
    /// defaultInterfaceValid.
    /// </summary>
    private void PrepareToConfigureStatic(bool showInterfaceSelector)
    {
        if (FlagRequestUacElevation)
        {
            LaunchElevated();
            return;
        }
        if (Settings.Default.defaultInterfaceValid || !showInterfaceSelector || treeViewInterfaces.SelectedNode != null && mySelectedNode != null && !Settings.Default.alwaysUseInterfaceSelector)
        {
            if (Settings.Default.defaultInterfaceValid)
            {
                ConfigureStatic(Settings.Default.defaultInterface);
                return;
            }
            ConfigureStatic(mySelectedNode.Text);
            return;
        }
        InterfaceSelector = new InterfaceSelectorForm(treeViewInterfaces.Nodes[0], true, false);
        InterfaceSelector.ShowDialog();
        if (InterfaceSelector.DialogResult == DialogResult.OK)
        {
            if (InterfaceSelector.checkBoxDefineDefaultInterface.Checked)
            {
                Settings.Default.defaultInterface = InterfaceSelector.selectedName;
            }
            ConfigureStatic(InterfaceSelector.selectedName);
        }
    }

    /// <summary>
    /// Refreshes every view: the tree, the compact list and the network list through FillIfTree,
    /// then the address summary, the default-view item, the tray tooltip, node expansion, the
    /// compact pane and the route list.
    /// </summary>
    public void FillInterfaceTree()
    {
        Params.myOnlyDefaultInterface = viewOnlyDefaultInterface;
        Params.myStatusStrip = statusStrip1;
        Params.myInterfaceTreeView = treeViewInterfaces;
        Params.myCompactListView = listViewCInterfaces;
        Params.myNetworkListView = listViewNetworks;
        Params.myMainForm = this;
        MyIfTree.fillInterfaceTree(ref Params);
        myIPHelper.MyGetIpv4AddrTable();
        // This label text also serves as the change marker. timerRefresh_Tick rebuilds the views
        // only when GetIPAddressListString differs from it, so it must come from the same call
        // with the same argument.
        iPAddressLabel.Text = myIPHelper.GetIPAddressListString(IPHelper.IP_IGNORELOCALHOST | IPHelper.IP_IGNOREZEROIP);
        // The only-default view can be chosen only while a default interface is defined; otherwise
        // it is also unchecked.
        viewOnlyDefaultInterface.Enabled = Settings.Default.defaultInterfaceValid;
        if (!viewOnlyDefaultInterface.Enabled)
        {
            viewOnlyDefaultInterface.Checked = false;
        }
        // NotifyIcon.Text accepts at most 63 characters, so one address per line is shown and
        // longer text is cut to 60 characters plus "...", which makes exactly 63.
        string iconText = "WinIPConfig\n" + iPAddressLabel.Text.Replace(" | ", "\n");
        if (iconText.Length > 63)
        {
            iconText = iconText.Substring(0, 60);
            iconText += "...";
        }
        notifyIcon.Text = iconText;
        // The tree was just rebuilt, so the saved expansion preference is applied again.
        expandConnectedNodes(Settings.Default.expandConnectedNodes);
        splitContainer3.Panel2Collapsed = !Settings.Default.showCompactView;
        FillRouteList();
    }

    /// <summary>
    /// Reconfigures the named interface with the selected configuration row, which must exist.
    /// Columns 0, 2, 3, 4 and 6 supply address, mask, gateway, gateway metric and DNS. The metric
    /// goes through Convert.ToUInt16, so a non-numeric value throws. The tree is refreshed before
    /// the result check, so the views update even after a failure, and a zero Result counts as
    /// success.
    /// </summary>
    public void ConfigureStatic(string InterfaceCaption)
    {
        // The context menu that started this is hidden before the confirmation box appears.
        interfaceTreeMenu.Visible = false;
        string interfaceKind = " interface ";
        if (Settings.Default.defaultInterfaceValid)
        {
            interfaceKind = " default" + interfaceKind;
        }
        string message = "Reconfigure" + interfaceKind + "\r\n\"" + InterfaceCaption + "\"\r\nusing static IP address " + listViewNetworks.SelectedItems[0].Text + " " + listViewNetworks.SelectedItems[0].SubItems[2].Text;
        if (MessageBox.Show(message, "WinIPConfig: Confirm interface reconfiguration", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            WMIConfigureInterface configureInterface = new WMIConfigureInterface(InterfaceCaption);
            configureInterface.IPAddress = listViewNetworks.SelectedItems[0].Text;
            configureInterface.SubnetMask = listViewNetworks.SelectedItems[0].SubItems[2].Text;
            configureInterface.DefaultIPGateway = listViewNetworks.SelectedItems[0].SubItems[3].Text;
            configureInterface.GatewayCostMetric = Convert.ToUInt16(listViewNetworks.SelectedItems[0].SubItems[4].Text);
            configureInterface.DNSServer = listViewNetworks.SelectedItems[0].SubItems[6].Text;
            this.Cursor = Cursors.WaitCursor;
            configureInterface.ReconfigureStatic();
            this.Cursor = Cursors.Default;
            if (Settings.Default.refreshTreeAfterReconfiguration)
            {
                FillInterfaceTree();
            }
            if (configureInterface.Result != 0u)
            {
                MessageBox.Show("Interface \"" + InterfaceCaption + "\" reconfiguration failed: " + configureInterface.ErrorMsg, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!Settings.Default.disableInformationMessages)
            {
                MessageBox.Show("Interface \"" + InterfaceCaption + "\" done.", "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }

    /// <summary>
    /// Returns the text after the first ':' with one following character skipped, trimmed: "Index:
    /// 0x000b" gives "0x000b". With no colon the first character is dropped, and text too short for
    /// the skip, such as "A:", returns empty through the catch.
    /// </summary>
    private string getValueFromNode(string nodeText)
    {
        try
        {
            return nodeText.Substring(nodeText.IndexOf(":") + 2).Trim();
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Fills the delete-secondary submenu with every "IP Address" child of mySelectedNode except
    /// the primary one. The primary is the entry whose context value, read from its second child,
    /// is largest on a 64-bit OS and smallest otherwise. Example on 32-bit with contexts 5, 7 and
    /// 9: 5 is primary, and items for 7 and 9 are added, each handled by deleteSecondaryIP_Click.
    /// </summary>
    private void addDeleteIPItems(ref ToolStripMenuItem deleteSecondaryIPAddressToolStripMenuItem)
    {
        try
        {
            uint primaryContext;
            if (Environment.Is64BitOperatingSystem)
            {
                primaryContext = 0u;
            }
            else
            {
                primaryContext = uint.MaxValue;
            }
            deleteSecondaryIPAddressToolStripMenuItem.DropDownItems.Clear();
            foreach (TreeNode node in mySelectedNode.Nodes)
            {
                if (node.Text.IndexOf("IP Address") == 0)
                {
                    uint context = Convert.ToUInt32(getValueFromNode(node.Nodes[1].Text));
                    if (Environment.Is64BitOperatingSystem)
                    {
                        if (context > primaryContext)
                        {
                            primaryContext = context;
                        }
                    }
                    else if (context < primaryContext)
                    {
                        primaryContext = context;
                    }
                }
            }
            foreach (TreeNode node in mySelectedNode.Nodes)
            {
                if (node.Text.IndexOf("IP Address") == 0)
                {
                    uint context = Convert.ToUInt32(getValueFromNode(node.Nodes[1].Text));
                    if (context != primaryContext)
                    {
                        deleteSecondaryIPAddressToolStripMenuItem.DropDownItems.Add(node.Text, null, new EventHandler(deleteSecondaryIP_Click));
                    }
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Must follow any change to the rows or their order in listViewNetworks, because every submenu
    /// item's Tag is a row index read by ti_MouseEnter.
    /// </summary>
    internal void addIPItemsToMenu()
    {
        myAddIPItemsToMenu(addSecondaryIPAddress, true);
        myAddIPItemsToMenu(staticIP, false);
        myAddIPItemsToMenu(configureStaticIPItem, false);
    }

    private void myAddIPItemsToMenu(ToolStripMenuItem toolStripMenuItem, bool addSecondaryIP)
    {
        try
        {
            EventHandler clickHandler;
            if (addSecondaryIP)
            {
                clickHandler = new EventHandler(addSecondaryIPAddress_Click);
            }
            else
            {
                clickHandler = new EventHandler(staticIP_Click);
            }
            toolStripMenuItem.DropDownItems.Clear();
            foreach (ListViewItem item in listViewNetworks.Items)
            {
                pkIPNetwork network = new pkIPNetwork(item.Text, item.SubItems[2].Text);
                ToolStripItem menuItem;
                if (Settings.Default.useIpPrefix)
                {
                    menuItem = toolStripMenuItem.DropDownItems.Add(network.GetIPAddress().ToString() + "/" + network.GetSubnetMask().ToPrefix(), null, clickHandler);
                }
                else
                {
                    menuItem = toolStripMenuItem.DropDownItems.Add(network.GetIPAddress() + " " + network.GetSubnetMask(), null, clickHandler);
                }
                menuItem.Tag = item.Index;
                menuItem.MouseEnter += new EventHandler(ti_MouseEnter);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Expands (together with the root) or collapses each level-1 node whose Tag is a positive int,
    /// then recurses into every child. A non-int Tag throws and ends that branch through the catch.
    /// </summary>
    private void expandConnectedNodesRecursive(TreeNode treeNode, bool expandNode)
    {
        try
        {
            if (treeNode.Level == 1 && (int)treeNode.Tag > 0)
            {
                if (expandNode)
                {
                    treeViewInterfaces.Nodes[0].Expand();
                    treeNode.Expand();
                }
                else
                {
                    treeNode.Collapse();
                }
            }
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                expandConnectedNodesRecursive(childNode, expandNode);
            }
        }
        catch
        {
        }
    }

    private void expandConnectedNodes(bool doExpand)
    {
        try
        {
            TreeNodeCollection nodes = treeViewInterfaces.Nodes;
            foreach (TreeNode node in nodes)
            {
                expandConnectedNodesRecursive(node, doExpand);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Applies the stored size and splitter distances while the first panels are fixed, then sets
    /// FixedPanel to None so both panels resize proportionally from then on. Reads the
    /// configuration file, selects the first row, and asks for elevation before the first tree
    /// fill, since an accepted restart exits the application. Any exception skips the remaining
    /// steps, including FillInterfaceTree.
    /// </summary>
    private void mainForm_Shown(object sender, EventArgs e)
    {
        try
        {
            Size = Settings.Default.Size;
            splitContainer1.SplitterDistance = Settings.Default.mainSplitterDistance;
            splitContainer2.SplitterDistance = Settings.Default.horizontalSplitter2Distance;
            splitContainer3.SplitterDistance = Settings.Default.horizontalSplitter3Distance;
            splitContainer1.FixedPanel = FixedPanel.None;
            splitContainer2.FixedPanel = FixedPanel.None;
            splitContainer3.FixedPanel = FixedPanel.None;
            WindowState = (FormWindowState)Settings.Default.WindowState;
            if (!myIPConfig.Read())
            {
                MessageBox.Show(myIPConfig.ErrorMsg, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                labelHeader1.Text = iPConfigTitle + Settings.Default.iPDatabaseFileName;
                addIPItemsToMenu();
            }
            if (listViewNetworks.Items.Count > 0)
            {
                listViewNetworks.Items[0].Selected = true;
            }
            if (FlagRequestUacElevation)
            {
                LaunchElevated();
            }
            FillInterfaceTree();
        }
        catch
        {
        }
    }

    private void mainForm_Closing(object sender, FormClosingEventArgs e)
    {
        try
        {
            // The background fill thread is aborted so that it does not run on after the form
            // closes; a cancelled close leaves it running.
            if (Params.myFillIfThread != null && !e.Cancel)
            {
                Params.myFillIfThread.Abort();
            }
            // A minimized window has no useful size, so in that case a fixed 1200 by 700
            // normal-state size is stored and the two horizontal splitter values are left
            // unchanged.
            if (WindowState != FormWindowState.Minimized)
            {
                Settings.Default.Size = Size;
                Settings.Default.mainSplitterDistance = splitContainer1.SplitterDistance;
                Settings.Default.horizontalSplitter2Distance = splitContainer2.SplitterDistance;
                Settings.Default.horizontalSplitter3Distance = splitContainer3.SplitterDistance;
                Settings.Default.WindowState = (int)WindowState;
            }
            else
            {
                Settings.Default.Size = new Size(1200, 700);
                Settings.Default.mainSplitterDistance = splitContainer1.SplitterDistance;
                Settings.Default.WindowState = (int)FormWindowState.Normal;
            }
            // Settings are saved and the list written even when OnFormClosing cancelled the close,
            // because this handler does not check e.Cancel beyond the thread abort.
            Settings.Default.Save();
            myIPConfig.configChanged |= MyIfTree.configChanged;
            if (!myIPConfig.Write())
            {
                MessageBox.Show(myIPConfig.ErrorMsg, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        catch
        {
        }
    }

    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Hiding the icon removes it from the notification area at once.
        notifyIcon.Visible = false;
    }

    /// <summary>
    /// In tray mode a minimized window is taken off the taskbar with the tray icon shown, and any
    /// other resize reapplies the node expansion preference.
    /// </summary>
    private void mainForm_Resize(object sender, EventArgs e)
    {
        try
        {
            if (Settings.Default.minimizeIntoTNA)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    ShowInTaskbar = false;
                    WindowState = FormWindowState.Minimized;
                    notifyIcon.Visible = true;
                }
                else
                {
                    expandConnectedNodes(Settings.Default.expandConnectedNodes);
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// The Tag, "0" to "17" on the main menu items, indexes ToolTips.myMainMenuToolTip.
    /// </summary>
    private void mainMenuItemMouseEnter(object sender, EventArgs e)
    {
        ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
        int tipIndex = Convert.ToInt32(menuItem.Tag.ToString());
        saveStatusText = statusLabel.Text;
        statusLabel.Text = ToolTips.myMainMenuToolTip[tipIndex];
    }

    /// <summary>
    /// Clears the status text instead of restoring it, and empties the saved copy too.
    /// </summary>
    private void toolTipMouseLeave(object sender, EventArgs e)
    {
        saveStatusText = string.Empty;
        statusLabel.Text = saveStatusText;
    }

    /// <summary>
    /// Writes the current list to its file before switching, so edits are not lost, then binds a
    /// new IPConfig for the chosen file to the same list view and reads it. Only the header label
    /// changes; the stored database path in settings stays as it was.
    /// </summary>
    private void open_Click(object sender, EventArgs e)
    {
        myIPConfig.configChanged |= MyIfTree.configChanged;
        if (!myIPConfig.Write())
        {
            MessageBox.Show(myIPConfig.ErrorMsg, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        openFileDialog1.InitialDirectory = Settings.Default.iPDatabaseFilePath;
        openFileDialog1.FileName = Settings.Default.iPDatabaseFileName;
        if (openFileDialog1.ShowDialog() == DialogResult.OK)
        {
            myIPConfig = new IPConfig(openFileDialog1.FileName);
            myIPConfig.IPConfigListView = listViewNetworks;
            labelHeader1.Text = iPConfigTitle + Path.GetFileName(openFileDialog1.FileName);
            myIPConfig.Read();
            addIPItemsToMenu();
        }
    }

    private void importMenuItem_Click(object sender, EventArgs e)
    {
        int importedCount = 0;
        int doublesCount = 0;
        string importFile = Settings.Default.iPDatabaseFilePath + "\\ipconfig.cfg";
        StreamReader reader = null;
        try
        {
            reader = new StreamReader(importFile);
            while (reader.ReadLine() != null)
            {
                string comment = reader.ReadLine();
                string ipAddress = reader.ReadLine();
                string ipPrefix = reader.ReadLine();
                string subnetMask = reader.ReadLine();
                string gateway = reader.ReadLine();
                string dnsServer = reader.ReadLine();
                reader.ReadLine();
                reader.ReadLine();
                reader.ReadLine();
                reader.ReadLine();
                comment = comment.Substring(comment.IndexOf(":") + 1).Trim();
                ipAddress = ipAddress.Substring(ipAddress.IndexOf(":") + 1).Trim();
                ipPrefix = ipPrefix.Substring(ipPrefix.IndexOf(":") + 1).Trim();
                subnetMask = subnetMask.Substring(subnetMask.IndexOf(":") + 1).Trim();
                gateway = gateway.Substring(gateway.IndexOf(":") + 1).Trim();
                dnsServer = dnsServer.Substring(dnsServer.IndexOf(":") + 1).Trim();
                ListViewItem item = new ListViewItem();
                item.Text = ipAddress;
                item.SubItems.Add(ipPrefix);
                item.SubItems.Add(subnetMask);
                item.SubItems.Add(gateway);
                item.SubItems.Add("1");
                item.SubItems.Add("1");
                if (dnsServer == "none")
                {
                    item.SubItems.Add(" ");
                }
                else
                {
                    item.SubItems.Add(dnsServer);
                }
                if (string.IsNullOrEmpty(comment))
                {
                    item.SubItems.Add(" ");
                }
                else
                {
                    item.SubItems.Add(comment);
                }
                string itemKey = item.Text + item.SubItems[1].Text + item.SubItems[2].Text + item.SubItems[3].Text + item.SubItems[4].Text + item.SubItems[5].Text;
                if (myIPConfig.IndexOf(itemKey) == -1)
                {
                    importedCount++;
                    listViewNetworks.Items.Add(item);
                }
                else
                {
                    doublesCount++;
                }
            }
            addIPItemsToMenu();
            reader.Close();
            string message = "Import finished: (" + importedCount.ToString() + " records). " + doublesCount.ToString() + " doubles ignored.";
            MessageBox.Show(message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            myIPConfig.configChanged = true;
        }
        catch (Exception ex)
        {
            if (reader != null)
            {
                reader.Close();
            }
            MessageBox.Show("Reading of " + importFile + " failed: " + ex.Message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Forces a write by setting the flag first and clears it after a successful write.
    /// </summary>
    private void saveMenuItem_Click(object sender, EventArgs e)
    {
        myIPConfig.configChanged = true;
        if (!myIPConfig.Write())
        {
            MessageBox.Show(myIPConfig.ErrorMsg, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        if (!Settings.Default.disableInformationMessages)
        {
            MessageBox.Show("IP configuration list saved.", "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        myIPConfig.configChanged = false;
    }

    /// <summary>
    /// Stores the new name and folder in settings for the next start, then writes the current rows
    /// through a new IPConfig bound to the same list view.
    /// </summary>
    private void saveAsMenuItem_Click(object sender, EventArgs e)
    {
        saveFileDialog1.InitialDirectory = Settings.Default.iPDatabaseFilePath;
        saveFileDialog1.Title = "Save IP Configurations List";
        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            Settings.Default.iPDatabaseFileName = Path.GetFileName(saveFileDialog1.FileName);
            Settings.Default.iPDatabaseFilePath = Path.GetDirectoryName(saveFileDialog1.FileName);
            myIPConfig = new IPConfig(saveFileDialog1.FileName);
            myIPConfig.IPConfigListView = listViewNetworks;
            myIPConfig.configChanged = true;
            myIPConfig.Write();
        }
    }

    /// <summary>
    /// The old hook is disposed before the dialog opens and InitHotKeys runs afterwards when either
    /// hotkey is enabled, so changed keys take effect. After OK with changes, the current list is
    /// written before the settings path is re-read, since the options may point to another file.
    /// </summary>
    private void optionsMenuItem_Click(object sender, EventArgs e)
    {
        OptionsForm optionsForm = new OptionsForm(treeViewInterfaces) { Owner = this };
        if (kbdHook != null)
        {
            kbdHook.Dispose();
        }
        optionsForm.LoadOptions();
        if (optionsForm.ShowDialog() == DialogResult.OK && optionsForm.ConfigChanged)
        {
            myIPConfig.configChanged |= MyIfTree.configChanged;
            if (!myIPConfig.Write())
            {
                MessageBox.Show(myIPConfig.ErrorMsg, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            ActivateOptions();
            myIPConfig.IPConfigurationFile = Path.Combine(Settings.Default.iPDatabaseFilePath, Settings.Default.iPDatabaseFileName);
            myIPConfig.Read();
            addIPItemsToMenu();
            labelHeader1.Text = iPConfigTitle + Settings.Default.iPDatabaseFileName;
            FillInterfaceTree();
        }
        if (Settings.Default.enableLaunchInfo || Settings.Default.enableLaunchConfig)
        {
            InitHotKeys();
        }
    }

    private void closeMenuItem_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void viewOnlyConnectedInterfacesMenuItem_Click(object sender, EventArgs e)
    {
        viewOnlyConnectedInterfaces.Checked = !viewOnlyConnectedInterfaces.Checked;
        Settings.Default.onlyConnectedInterfaces = viewOnlyConnectedInterfaces.Checked;
        FillInterfaceTree();
    }

    private void viewOnlyDefaultInterfaceMenuItem_Click(object sender, EventArgs e)
    {
        // Checking succeeds only while a default interface is valid; otherwise the item stays
        // unchecked.
        viewOnlyDefaultInterface.Checked = !viewOnlyDefaultInterface.Checked & Settings.Default.defaultInterfaceValid;
        Settings.Default.onlyDefaultInterface = viewOnlyDefaultInterface.Checked;
        FillInterfaceTree();
    }

    private void showLocalRoutesMainMenuItem_Click(object sender, EventArgs e)
    {
        showLocalRoutesMainMenuItem.Checked = !showLocalRoutesMainMenuItem.Checked;
        Settings.Default.showLocalRoutes = showLocalRoutesMainMenuItem.Checked;
        FillRouteList();
    }

    private void showInterfaceCompactViewMenuItem_Click(object sender, EventArgs e)
    {
        showInterfaceCompactViewMenuItem.Checked = !showInterfaceCompactViewMenuItem.Checked;
        Settings.Default.showCompactView = showInterfaceCompactViewMenuItem.Checked;
        // Only the pane is toggled; the compact list content is refreshed by FillInterfaceTree.
        splitContainer3.Panel2Collapsed = !Settings.Default.showCompactView;
    }

    private void refreshInterfacesMenuItem_Click(object sender, EventArgs e)
    {
        FillInterfaceTree();
    }

    private void systemPropertiesMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start("sysdm.cpl");
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void networkConnectionsMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start("ncpa.cpl");
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void connectNetworkDriveMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            // RunDll32 calls the shell32 entry that opens the map-network-drive dialog; the
            // Disconnect variant below opens its counterpart.
            Process.Start(new ProcessStartInfo() { FileName = "RunDll32.exe", Arguments = "shell32.dll,SHHelpShortcuts_RunDLL Connect" });
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void disconnectNetworkDriveMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start(new ProcessStartInfo() { FileName = "RunDll32.exe", Arguments = "shell32.dll,SHHelpShortcuts_RunDLL Disconnect" });
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void windowsFirewallMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start("firewall.cpl");
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void showHelpToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Help.ShowHelp(this, "winipconfig.chm", HelpNavigator.TopicId, workspaceHelp);
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
        About aboutForm = new About(false);
        aboutForm.ShowDialog();
    }

    /// <summary>
    /// The tree's Tag "0" selects its pane tooltip, the same lookup as on Enter below.
    /// </summary>
    private void treeViewInterfaces_MouseEnter(object sender, EventArgs e)
    {
        TreeView treeView = (TreeView)sender;
        int tipIndex = Convert.ToInt32(treeView.Tag.ToString());
        saveStatusText = statusLabel.Text;
        statusLabel.Text = ToolTips.myMainPanesToolTip[tipIndex];
    }

    private void treeViewInterfaces_Enter(object sender, EventArgs e)
    {
        TreeView treeView = (TreeView)sender;
        int tipIndex = Convert.ToInt32(treeView.Tag.ToString());
        saveStatusText = statusLabel.Text;
        statusLabel.Text = ToolTips.myMainPanesToolTip[tipIndex];
    }

    private void interfaceTreeMenuMouseEnter(object sender, EventArgs e)
    {
        ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
        int tipIndex = Convert.ToInt32(menuItem.Tag.ToString());
        saveStatusText = statusLabel.Text;
        statusLabel.Text = ToolTips.myInterfaceTreeMenuToolTip[tipIndex];
    }

    /// <summary>
    /// Puts back the text saved by interfaceTreeMenuMouseEnter.
    /// </summary>
    private void interfaceTreeMenuMouseLeave(object sender, EventArgs e)
    {
        statusLabel.Text = saveStatusText;
    }

    /// <summary>
    /// Starts with every action disabled, then enables by selection. Renew follows IsIPByDHCP.
    /// Enable/disable follows the selected node when it has children, with a non-zero Tag leading
    /// to Tag 0, the disable path. DHCP, set-default and add-secondary need a non-zero Tag on
    /// mySelectedNode, and delete-secondary needs a Tag above 2. The static and secondary items
    /// also need a selected configuration row and show its address in their text.
    /// </summary>
    private void contextMenutreeViewInterfaces_Opening(object sender, CancelEventArgs e)
    {
        iPbyDHCP.Enabled = false;
        renewIP.Enabled = IsIPByDHCP();
        staticIP.Enabled = false;
        addSecondaryIPAddress.Enabled = false;
        deleteSecondaryIPAddress.Enabled = false;
        copyToClipboard.Enabled = false;
        expandConnectedNode.Enabled = true;
        expandConnectedNode.Checked = Settings.Default.expandConnectedNodes;
        defaultInterface.Enabled = false;
        setInterfaceStatus.Visible = FlagIsVistaOrAbove;
        setInterfaceStatus.Enabled = false;
        if (FlagIsVistaOrAbove && treeViewInterfaces.SelectedNode != null && treeViewInterfaces.SelectedNode.Nodes.Count > 0)
        {
            setInterfaceStatus.Text = "Disable interface";
            if (Convert.ToInt32(treeViewInterfaces.SelectedNode.Tag) != 0)
            {
                setInterfaceStatus.Enabled = true;
                setInterfaceStatus.Tag = 0;
            }
            else
            {
                setInterfaceStatus.Enabled = false;
                setInterfaceStatus.Tag = 1;
            }
        }
        if (mySelectedNode != null && !string.IsNullOrEmpty(mySelectedNode.Text))
        {
            iPbyDHCP.Enabled = Convert.ToInt32(mySelectedNode.Tag) != 0;
            defaultInterface.Enabled = (int)mySelectedNode.Tag != 0;
            copyToClipboard.Enabled = true;
            defaultInterface.Checked = mySelectedNode.Text == Settings.Default.defaultInterface;
            if (listViewNetworks.SelectedItems.Count > 0)
            {
                staticIP.Enabled = listViewNetworks.Items.Count > 0;
                staticIP.Text = "Configure Static IP Address " + listViewNetworks.SelectedItems[0].Text + " ...";
                addSecondaryIPAddress.Enabled = Convert.ToInt32(mySelectedNode.Tag) != 0;
                addSecondaryIPAddress.Text = "Add Secondary IP Address " + listViewNetworks.SelectedItems[0].Text + " ...";
                deleteSecondaryIPAddress.Enabled = Convert.ToInt32(mySelectedNode.Tag) > 2;
                if (deleteSecondaryIPAddress.Enabled)
                {
                    addDeleteIPItems(ref deleteSecondaryIPAddress);
                }
            }
        }
    }

    /// <summary>
    /// Shared by the tree menu item, its address submenu items (whose hover already selected a row)
    /// and the compact list menu. When no configuration row is selected, a non-modal notice stays
    /// up and events are pumped until the user selects one. The caption always comes from
    /// mySelectedNode.
    /// </summary>
    private void staticIP_Click(object sender, EventArgs e)
    {
        if (FlagRequestUacElevation)
        {
            LaunchElevated();
            return;
        }
        if (listViewNetworks.SelectedItems.Count == 0)
        {
            MsgForm msgForm = new MsgForm();
            msgForm.msg1.Text = "Please specify an IP configuration from the Available IP Configurations pane.";
            msgForm.msg2.Text = "Click onto an list item in order to proceed.";
            msgForm.myIcon.Image = SystemIcons.Exclamation.ToBitmap();
            msgForm.Show();
            while (listViewNetworks.SelectedItems.Count == 0)
            {
                Application.DoEvents();
            }
            msgForm.Close();
        }
        ConfigureStatic(mySelectedNode.Text);
    }

    /// <summary>
    /// Switches mySelectedNode's interface to DHCP through WMI after confirmation. No refresh
    /// follows, so the views catch up when timerRefresh notices the address change.
    /// </summary>
    private void IPbyDHCP_Click(object sender, EventArgs e)
    {
        if (FlagRequestUacElevation)
        {
            LaunchElevated();
            return;
        }
        string message = "Reconfigure interface \"" + mySelectedNode.Text + "\" to obtain IP address by DHCP?";
        if (MessageBox.Show(message, "WinIPConfig: Confirm interface reconfiguration", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            WMIConfigureInterface configureInterface = new WMIConfigureInterface(mySelectedNode.Text);
            configureInterface.ReconfigureDHCP();
            if (configureInterface.Result != 0u)
            {
                MessageBox.Show("Interface \"" + mySelectedNode.Text + "\" reconfiguration failed: " + configureInterface.ErrorMsg, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (!Settings.Default.disableInformationMessages)
            {
                MessageBox.Show("Interface \"" + mySelectedNode.Text + "\" done.", "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }

    /// <summary>
    /// Tag was set when the menu opened: 0 means disable, after a warning that this tool cannot
    /// re-enable it; any other value enables.
    /// </summary>
    private void setInterfaceStatus_Click(object sender, EventArgs e)
    {
        string adapterName = mySelectedNode.Text;
        WMINetworkAdapter networkAdapter = new WMINetworkAdapter(adapterName);
        ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
        if ((int)menuItem.Tag == 0)
        {
            string message = "Please note, you will not be able to re-enable the interface by this program.\nRe-enabling of interfaces may be supported in the future.";
            if (MessageBox.Show(message, "WinIPConfig: Confirm interface disabling", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                networkAdapter.SetAdapterStatus(false);
            }
        }
        else
        {
            networkAdapter.SetAdapterStatus(true);
        }
    }

    /// <summary>
    /// Collapsing also turns off the expand-connected setting, so the next refresh does not expand
    /// those nodes again.
    /// </summary>
    private void expandAllNodes_Click(object sender, EventArgs e)
    {
        expandAllNodes.Checked = !expandAllNodes.Checked;
        if (expandAllNodes.Checked)
        {
            treeViewInterfaces.ExpandAll();
            return;
        }
        treeViewInterfaces.CollapseAll();
        Settings.Default.expandConnectedNodes = false;
    }

    private void expandConnectedNode_Click(object sender, EventArgs e)
    {
        // Toggled from the stored setting rather than the item state; the menu's Opening handler
        // keeps the two in step.
        expandConnectedNode.Checked = !Settings.Default.expandConnectedNodes;
        Settings.Default.expandConnectedNodes = expandConnectedNode.Checked;
        expandConnectedNodes(expandConnectedNode.Checked);
    }

    private void refreshInterfaces2_Click(object sender, EventArgs e)
    {
        FillInterfaceTree();
    }

    private void addSecondaryIPAddress_Click(object sender, EventArgs e)
    {
        if (FlagRequestUacElevation)
        {
            LaunchElevated();
            return;
        }
        interfaceTreeMenu.Visible = false;
        if (listViewNetworks.SelectedItems.Count == 0)
        {
            MsgForm msgForm = new MsgForm();
            msgForm.msg1.Text = "Please specify an IP configuration from the \"Available IP Configurations\" pane.";
            msgForm.msg2.Text = "Click onto an list item in order to proceed.";
            msgForm.myIcon.Image = SystemIcons.Exclamation.ToBitmap();
            msgForm.Show();
            while (listViewNetworks.SelectedItems.Count == 0)
            {
                Application.DoEvents();
            }
            msgForm.Close();
        }
        // The text before "0x" in the first child is skipped because
        // NumberStyles.AllowHexSpecifier does not accept the prefix, so "...0x000b" is parsed as
        // "000b", which is 11.
        string message = "Add secondary IP address " + listViewNetworks.SelectedItems[0].Text + " " + listViewNetworks.SelectedItems[0].SubItems[2].Text + "\r\nto " + mySelectedNode.Text + "?";
        if (MessageBox.Show(message, "WinIPConfig: Confirm interface configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            IPHelper ipHelper = new IPHelper();
            string ifIndexText = mySelectedNode.Nodes[0].Text;
            ifIndexText = ifIndexText.Substring(ifIndexText.IndexOf("0x") + 2, ifIndexText.Length - ifIndexText.IndexOf("0x") - 2).Trim();
            ipHelper.AddIPAddress(listViewNetworks.SelectedItems[0].Text, listViewNetworks.SelectedItems[0].SubItems[2].Text, int.Parse(ifIndexText, NumberStyles.AllowHexSpecifier));
            FillInterfaceTree();
        }
    }

    private void deleteSecondaryIPAddress_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A ToolStripItem's ToString returns its Text, which is the "IP Address..." node text copied
    /// by addDeleteIPItems. The matching child's second child supplies the context after ": ",
    /// which DeleteIPAddress removes before the tree is refreshed. Any exception is shown in a
    /// message box.
    /// </summary>
    private void deleteSecondaryIP_Click(object sender, EventArgs e)
    {
        if (FlagRequestUacElevation)
        {
            LaunchElevated();
            return;
        }
        try
        {
            string context = sender.ToString();
            foreach (TreeNode node in mySelectedNode.Nodes)
            {
                if (node.Text.Equals(sender.ToString()))
                {
                    context = node.Nodes[1].Text.Substring(node.Nodes[1].Text.IndexOf(':') + 2, node.Nodes[1].Text.Length - node.Nodes[1].Text.IndexOf(':') - 2);
                    string message = "Delete secondary " + sender.ToString() + "?";
                    if (MessageBox.Show(message, confirmMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        break;
                    }
                    myIPHelper.DeleteIPAddress(uint.Parse(context));
                    FillInterfaceTree();
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Right-clicking makes the node under the pointer the selection, which AfterSelect turns into
    /// mySelectedNode for the context menu.
    /// </summary>
    private void treeViewInterfaces_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            treeViewInterfaces.SelectedNode = e.Node;
        }
    }

    private void copyToClipboard_Click(object sender, EventArgs e)
    {
        // Copies the text after the first ':', or the whole text when there is none, and keeps it
        // on the clipboard after the program exits.
        Clipboard.SetDataObject(treeViewInterfaces.SelectedNode.Text.Substring(treeViewInterfaces.SelectedNode.Text.IndexOf(":") + 1).Trim(), true);
    }

    /// <summary>
    /// Enables the items needing a row, and enables each ping only when its gateway or DNS column
    /// is not blank; the " " placeholder trims to empty. The configure item's text names the target
    /// that PrepareToConfigureStatic(true) will pick.
    /// </summary>
    private void contextMenuStripNetworks_Opening(object sender, CancelEventArgs e)
    {
        configureDefaultInterfaceToolStripMenuItem.Enabled = listViewNetworks.SelectedItems.Count != 0;
        ModifyIPConfig.Enabled = listViewNetworks.SelectedItems.Count != 0;
        DeleteIPConfig.Enabled = listViewNetworks.SelectedItems.Count != 0;
        if (listViewNetworks.SelectedItems.Count > 0)
        {
            pingDefaultGatewayToolStripMenuItem.Enabled = !string.IsNullOrEmpty(listViewNetworks.SelectedItems[0].SubItems[3].Text.Trim());
            pingDNSIPAddressToolStripMenuItem.Enabled = !string.IsNullOrEmpty(listViewNetworks.SelectedItems[0].SubItems[6].Text.Trim());
            showSubnetMaskAsPrefixMenuItem.Checked = Settings.Default.useIpPrefix;
            if (Settings.Default.defaultInterfaceValid)
            {
                configureDefaultInterfaceToolStripMenuItem.Text = "Configure Default Interface...";
                return;
            }
            if (treeViewInterfaces.SelectedNode != null && treeViewInterfaces.SelectedNode.Level == 1)
            {
                configureDefaultInterfaceToolStripMenuItem.Text = "Configure Selected Interface...";
                return;
            }
            configureDefaultInterfaceToolStripMenuItem.Text = "Configure Interface...";
        }
    }

    /// <summary>
    /// Unchecking also clears the only-default view, since that view needs a valid default
    /// interface.
    /// </summary>
    private void DefaultInterface_Click(object sender, EventArgs e)
    {
        defaultInterface.Checked = !defaultInterface.Checked;
        if (defaultInterface.Checked)
        {
            Settings.Default.defaultInterface = mySelectedNode.Text;
            Settings.Default.defaultInterfaceValid = true;
        }
        else
        {
            Settings.Default.defaultInterface = string.Empty;
            Settings.Default.defaultInterfaceValid = false;
            Settings.Default.onlyDefaultInterface = false;
            viewOnlyDefaultInterface.Checked = false;
        }
        FillInterfaceTree();
    }

    /// <summary>
    /// Only adapter nodes with a positive Tag start configuration, and without the selector dialog;
    /// a null selection throws and is ignored.
    /// </summary>
    private void treeViewInterfaces_DoubleClick(object sender, EventArgs e)
    {
        try
        {
            if (treeViewInterfaces.SelectedNode.Level == 1 && (int)treeViewInterfaces.SelectedNode.Tag > 0)
            {
                treeViewInterfaces.SelectedNode.Expand();
                PrepareToConfigureStatic(false);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Walks up from the selected node until its parent is the root. Example: a level-3 selection
    /// goes to its level-2 parent, then to the level-1 node, and stops. Selecting the root, or any
    /// failure, gives null.
    /// </summary>
    private void treeViewInterfaces_AfterSelect(object sender, TreeViewEventArgs e)
    {
        try
        {
            if (treeViewInterfaces.SelectedNode.Level > 0)
            {
                mySelectedNode = treeViewInterfaces.SelectedNode;
                if (mySelectedNode.Level > 1)
                {
                    while (mySelectedNode.Parent.Level > 0)
                    {
                        mySelectedNode = mySelectedNode.Parent;
                    }
                }
            }
            else
            {
                mySelectedNode = null;
            }
        }
        catch
        {
            mySelectedNode = null;
        }
    }

    /// <summary>
    /// Runs on the thread started by renewIP_Click, so the caption arrives as an object and the
    /// message boxes have no owner window. FillInterfaceTree touches controls, so it is marshalled
    /// to the UI thread with Invoke.
    /// </summary>
    private void myRenewDHCPLease(object caption)
    {
        WMIRenewDHCPLease renewLease = new WMIRenewDHCPLease((string)caption);
        renewLease.Renew();
        if (renewLease.Result != 0u)
        {
            MessageBox.Show("Interface \"" + caption + "\" DHCP renew failed: " + renewLease.ErrorMsg, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        if (!Settings.Default.disableInformationMessages)
        {
            MessageBox.Show("Interface \"" + caption + "\" DHCP renew done.", "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        Invoke((MethodInvoker)FillInterfaceTree);
    }

    private void renewIP_Click(object sender, EventArgs e)
    {
        // The renewal runs on its own thread with the caption read here, and the click handler
        // returns at once; the views are rebuilt on the UI thread.
        Thread renewThread = new Thread(new ParameterizedThreadStart(myRenewDHCPLease));
        renewThread.Start(mySelectedNode.Text);
    }

    private void treeViewInterfaces_KeyDown(object sender, KeyEventArgs e)
    {
        // Enter configures the selected adapter just like a double-click does.
        if (e.KeyCode == Keys.Enter)
        {
            try
            {
                if (treeViewInterfaces.SelectedNode.Level == 1 && (int)treeViewInterfaces.SelectedNode.Tag > 0)
                {
                    treeViewInterfaces.SelectedNode.Expand();
                    PrepareToConfigureStatic(false);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Delete removes the selected configuration after confirmation.
    /// </summary>
    private void listViewNetworks_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            DeleteIPConfigItem();
        }
    }

    private void configureDefaultInterface_Click(object sender, EventArgs e)
    {
        PrepareToConfigureStatic(true);
    }

    /// <summary>
    /// Builds the row in the list's column order and stores a blank gateway, DNS or comment as a
    /// single space, which keeps eight subitems per row. The list is sorted before the submenus are
    /// rebuilt, so their Tags match the new row positions.
    /// </summary>
    private void addIPConfig_Click(object sender, EventArgs e)
    {
        IPEditForm editForm = new IPEditForm(true);
        ListViewItem newItem = null;
        editForm.LoadValues(listViewNetworks);
        if (editForm.ShowDialog() == DialogResult.OK)
        {
            newItem = new ListViewItem();
            newItem.Text = editForm.textBoxIPAddress.Text;
            pkIPNetwork network = new pkIPNetwork(editForm.textBoxIPAddress.Text, editForm.textBoxSubnetMask.Text);
            newItem.SubItems.Add(network.GetIPAddress().ToString() + "/" + network.GetSubnetMask().ToPrefix());
            newItem.SubItems.Add(editForm.textBoxSubnetMask.Text.Trim());
            if (!string.IsNullOrEmpty(editForm.comboBoxDefaultGateway.Text.Trim()))
            {
                newItem.SubItems.Add(editForm.comboBoxDefaultGateway.Text.Trim());
            }
            else
            {
                newItem.SubItems.Add(" ");
            }
            newItem.SubItems.Add(editForm.textBoxGatewayMetric.Text.Trim());
            newItem.SubItems.Add(editForm.textBoxIPMetric.Text.Trim());
            if (!string.IsNullOrEmpty(editForm.textBoxDNS.Text.Trim()))
            {
                newItem.SubItems.Add(editForm.textBoxDNS.Text.Trim());
            }
            else
            {
                newItem.SubItems.Add(" ");
            }
            if (!string.IsNullOrEmpty(editForm.textBoxComment.Text.Trim()))
            {
                newItem.SubItems.Add(editForm.textBoxComment.Text.Trim());
            }
            else
            {
                newItem.SubItems.Add(" ");
            }
            ListViewItem addedItem = listViewNetworks.Items.Add(newItem);
            listViewNetworks.Sorting = SortOrder.Ascending;
            listViewNetworks.Sort();
            addedItem.Selected = true;
            addedItem.EnsureVisible();
            myIPConfig.configChanged = true;
            addIPItemsToMenu();
        }
    }

    /// <summary>
    /// Compares the form's GetMD5Hash value before and after editing; unchanged values only rebuild
    /// the submenus. Yes adds the edited values as a new row, No overwrites the selected row.
    /// Unlike the add path, blank fields are stored as typed, without the space placeholder.
    /// </summary>
    private void modifyIPConfig_Click(object sender, EventArgs e)
    {
        IPEditForm editForm = new IPEditForm();
        ListViewItem selectedItem = listViewNetworks.SelectedItems[0];
        string originalHash = null;
        editForm.LoadValues(listViewNetworks);
        originalHash = editForm.GetMD5Hash();
        if (editForm.ShowDialog() == DialogResult.OK)
        {
            if (editForm.GetMD5Hash() != originalHash)
            {
                string message = "Settings have changed, save as new item or just modify current item?\nHit \"Yes\" to add as new item, hit \"no\" to modify current item.";
                myIPConfig.configChanged = true;
                pkIPNetwork network = new pkIPNetwork(editForm.textBoxIPAddress.Text, editForm.textBoxSubnetMask.Text);
                if (MessageBox.Show(message, confirmMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    ListViewItem newItem = new ListViewItem();
                    newItem.Text = editForm.textBoxIPAddress.Text;
                    newItem.SubItems.Add(network.GetIPAddress().ToString() + "/" + network.GetSubnetMask().ToPrefix());
                    newItem.SubItems.Add(editForm.textBoxSubnetMask.Text);
                    newItem.SubItems.Add(editForm.comboBoxDefaultGateway.Text);
                    newItem.SubItems.Add(editForm.textBoxGatewayMetric.Text);
                    newItem.SubItems.Add(editForm.textBoxIPMetric.Text);
                    newItem.SubItems.Add(editForm.textBoxDNS.Text);
                    newItem.SubItems.Add(editForm.textBoxComment.Text);
                    ListViewItem addedItem = listViewNetworks.Items.Add(newItem);
                    addedItem.Selected = true;
                    listViewNetworks.Sorting = SortOrder.Ascending;
                    listViewNetworks.Sort();
                }
                else
                {
                    selectedItem.Text = editForm.textBoxIPAddress.Text;
                    selectedItem.SubItems[1].Text = network.GetIPAddress().ToString() + "/" + network.GetSubnetMask().ToPrefix();
                    selectedItem.SubItems[2].Text = editForm.textBoxSubnetMask.Text;
                    selectedItem.SubItems[3].Text = editForm.comboBoxDefaultGateway.Text;
                    selectedItem.SubItems[4].Text = editForm.textBoxGatewayMetric.Text;
                    selectedItem.SubItems[5].Text = editForm.textBoxIPMetric.Text;
                    selectedItem.SubItems[6].Text = editForm.textBoxDNS.Text;
                    selectedItem.SubItems[7].Text = editForm.textBoxComment.Text;
                }
            }
            addIPItemsToMenu();
        }
    }

    private void deleteIPConfig_Click(object sender, EventArgs e)
    {
        DeleteIPConfigItem();
    }

    /// <summary>
    /// Runs ping.exe in its own window with the gateway in quotes, with embedded quotes removed so
    /// it stays one argument. WaitForExit keeps this handler waiting until ping finishes.
    /// </summary>
    private void pingDefaultGateway_Click(object sender, EventArgs e)
    {
        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.CreateNoWindow = false;
        startInfo.UseShellExecute = true;
        startInfo.FileName = "ping.exe";
        startInfo.WindowStyle = ProcessWindowStyle.Normal;
        startInfo.Arguments = "\"" + listViewNetworks.SelectedItems[0].SubItems[3].Text.Trim().Replace("\"", string.Empty) + "\"";
        try
        {
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Same as the gateway ping, using the DNS column.
    /// </summary>
    private void pingDNSIPAddress_Click(object sender, EventArgs e)
    {
        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.CreateNoWindow = false;
        startInfo.UseShellExecute = true;
        startInfo.FileName = "ping.exe";
        startInfo.WindowStyle = ProcessWindowStyle.Normal;
        startInfo.Arguments = "\"" + listViewNetworks.SelectedItems[0].SubItems[6].Text.Trim().Replace("\"", string.Empty) + "\"";
        try
        {
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }
        }
        catch
        {
        }
    }

    private void showSubnetMaskAsPrefixMenuItem_Click(object sender, EventArgs e)
    {
        showSubnetMaskAsPrefixMenuItem.Checked = !showSubnetMaskAsPrefixMenuItem.Checked;
        Settings.Default.useIpPrefix = showSubnetMaskAsPrefixMenuItem.Checked;
        // ActivateOptions swaps which address columns are visible.
        ActivateOptions();
    }

    private void networkList_MenuMouseEnter(object sender, EventArgs e)
    {
        ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
        int tipIndex = Convert.ToInt32(menuItem.Tag.ToString());
        saveStatusText = statusLabel.Text;
        statusLabel.Text = ToolTips.myNetworkListMenuToolTip[tipIndex];
    }

    private void networkList_MenuMouseLeave(object sender, EventArgs e)
    {
        statusLabel.Text = saveStatusText;
    }

    /// <summary>
    /// Tag "1", "2" or "3" on the list views picks the pane tooltip.
    /// </summary>
    private void networkList_MouseEnter(object sender, EventArgs e)
    {
        ListView listView = (ListView)sender;
        int tipIndex = Convert.ToInt32(listView.Tag.ToString());
        saveStatusText = statusLabel.Text;
        statusLabel.Text = ToolTips.myMainPanesToolTip[tipIndex];
    }

    private void listViewNetworks_Enter(object sender, EventArgs e)
    {
        ListView listView = (ListView)sender;
        int tipIndex = Convert.ToInt32(listView.Tag.ToString());
        saveStatusText = statusLabel.Text;
        statusLabel.Text = ToolTips.myMainPanesToolTip[tipIndex];
    }

    /// <summary>
    /// Only the first two columns react. A new column sorts ascending, and a repeated click flips
    /// the order. Sort orders rows by item text, and the submenus are rebuilt because row indexes
    /// moved.
    /// </summary>
    private void networkList_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            if (e.Column == 0 || e.Column == 1)
            {
                if (e.Column != lastsortColumn)
                {
                    lastsortColumn = e.Column;
                    listViewNetworks.Sorting = SortOrder.Ascending;
                }
                else if (listViewNetworks.Sorting == SortOrder.Ascending)
                {
                    listViewNetworks.Sorting = SortOrder.Descending;
                }
                else
                {
                    listViewNetworks.Sorting = SortOrder.Ascending;
                }
                listViewNetworks.Sort();
                myIPConfig.configChanged = true;
                addIPItemsToMenu();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "WinIPConfig", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void networkList_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // Double-clicking a configuration goes through the interface selector logic.
        PrepareToConfigureStatic(true);
    }

    private void routeListMenu_Opening(object sender, CancelEventArgs e)
    {
        showLocalRoutesItem.Checked = Settings.Default.showLocalRoutes;
        addRouteItem.Enabled = true;
        modifyRouteItem.Enabled = listViewRoutes.SelectedItems.Count > 0 && listViewRoutes.SelectedItems[0].SubItems[2].Text.Equals("NetMgmt");
        deleteRouteItem.Enabled = listViewRoutes.SelectedItems.Count > 0 && listViewRoutes.SelectedItems[0].SubItems[2].Text.Equals("NetMgmt") && listViewRoutes.SelectedItems[0].Text.IndexOf("0.0.0.0") == -1;
    }

    private void deleteRouteToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (FlagRequestUacElevation)
        {
            LaunchElevated();
            return;
        }
        // DeleteRoute already reloads the list, so this second reload only follows the refresh
        // setting.
        DeleteRoute(listViewRoutes, false);
        if (Settings.Default.refreshTreeAfterReconfiguration)
        {
            FillRouteList();
        }
    }

    private void addRouteItem_Click(object sender, EventArgs e)
    {
        if (FlagRequestUacElevation)
        {
            LaunchElevated();
            return;
        }
        RouteEditForm routeForm = new RouteEditForm(false);
        List<string> interfaces = new List<string>();
        // The interface list comes from the tree, with the selected adapter preselected, or -1
        // when none.
        int selectedIndex = GetAvailableInterfaces(ref interfaces);
        routeForm.loadInterfaces(interfaces, selectedIndex);
        if (routeForm.ShowDialog() == DialogResult.OK)
        {
            if (!routeForm.AddRoute(routeForm.textBoxIPDestination.Text, routeForm.textBoxSubnetMask.Text, routeForm.textBoxNextHop.Text, routeForm.textBoxMetric.Text, 0, routeForm.checkBoxPersistent.Checked))
            {
                routeForm.ShowErrorMsg();
            }
            if (Settings.Default.refreshTreeAfterReconfiguration)
            {
                FillRouteList();
            }
        }
    }

    private void modifyRouteItem_Click(object sender, EventArgs e)
    {
        if (FlagRequestUacElevation)
        {
            LaunchElevated();
            return;
        }
        RouteEditForm routeForm = new RouteEditForm(true);
        List<string> interfaces = new List<string>();
        int selectedIndex = GetAvailableInterfaces(ref interfaces);
        routeForm.loadValues(listViewRoutes, interfaces, selectedIndex);
        if (routeForm.ShowDialog() == DialogResult.OK)
        {
            // The selected route is deleted without a second confirmation before the edited route
            // is added.
            DeleteRoute(listViewRoutes, true);
            if (!routeForm.AddRoute(routeForm.textBoxIPDestination.Text, routeForm.textBoxSubnetMask.Text, routeForm.textBoxNextHop.Text, routeForm.textBoxMetric.Text, 0, routeForm.checkBoxPersistent.Checked))
            {
                routeForm.ShowErrorMsg();
            }
            if (Settings.Default.refreshTreeAfterReconfiguration)
            {
                FillRouteList();
            }
        }
    }

    private void refreshViewsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        FillInterfaceTree();
    }

    private void listViewRoutes_Click(object sender, EventArgs e)
    {
        SelectInterfaceTreeItemByRoute();
    }

    private void listViewRoutes_KeyUp(object sender, KeyEventArgs e)
    {
        SelectInterfaceTreeItemByRoute();
    }

    private void showLocalRoutesItem_Click(object sender, EventArgs e)
    {
        showLocalRoutesItem.Checked = !showLocalRoutesItem.Checked;
        showLocalRoutesMainMenuItem.Checked = showLocalRoutesItem.Checked;
        Settings.Default.showLocalRoutes = showLocalRoutesItem.Checked;
        FillRouteList();
    }

    private void timerRefresh_Tick(object sender, EventArgs e)
    {
        // Runs every second unless auto-refresh is disabled, comparing the fresh address summary
        // with the label text. Views are rebuilt only on a difference, and exceptions are ignored
        // until the next tick.
        if (!Settings.Default.disableAutoRefresh)
        {
            try
            {
                myIPHelper.MyGetIpv4AddrTable();
                if (!iPAddressLabel.Text.Equals(myIPHelper.GetIPAddressListString(IPHelper.IP_IGNORELOCALHOST | IPHelper.IP_IGNOREZEROIP)))
                {
                    FillInterfaceTree();
                    if (!Settings.Default.defaultInterfaceValid)
                    {
                        Settings.Default.onlyDefaultInterface = false;
                    }
                }
            }
            catch
            {
            }
        }
    }

    private void timerRegisterHotkey_Tick(object sender, EventArgs e)
    {
        // Stops itself first, so hotkeys are registered once.
        timerRegisterHotkey.Stop();
        timerRegisterHotkey.Enabled = false;
        InitHotKeys();
    }

    private void listViewCInterfaces_DoubleClick(object sender, EventArgs e)
    {
        try
        {
            // The first column holds "0x000b" style text (11 here). Selecting the tree node sets
            // mySelectedNode through AfterSelect before configuration starts; an empty selection
            // throws and is ignored.
            SelectInterfaceNodeByIndex(int.Parse(listViewCInterfaces.SelectedItems[0].Text.Replace('x', '0'), NumberStyles.HexNumber));
            PrepareToConfigureStatic(false);
        }
        catch
        {
        }
    }

    private void listViewCInterfaces_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            SelectInterfaceNodeByIndex(int.Parse(listViewCInterfaces.SelectedItems[0].Text.Replace('x', '0'), NumberStyles.HexNumber));
        }
        catch
        {
        }
    }

    private void showToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Clearing the flag first lets SetVisibleCore pass true when Show runs.
        FlagStartHidden = false;
        ShowInTaskbar = true;
        WindowState = FormWindowState.Normal;
        base.Show();
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Close goes through OnFormClosing, so tray mode still asks for confirmation.
        Close();
    }

    private void iPPopupInfoToolStripMenuItem_Click(object sender, EventArgs e)
    {
        ShowPopupInfo();
    }

    private void showIPRoutesToolStripMenuItem_Click(object sender, EventArgs e)
    {
        IPHelper ipHelper = new IPHelper();
        List<IPFORWARDROW> forwardTable = new List<IPFORWARDROW>();
        ipHelper.GetIPForwardTable(ref forwardTable);
        foreach (IPFORWARDROW row in forwardTable)
        {
            pkIPAddress destination = new pkIPAddress((int)row.dwForwardDest);
            pkIPAddress mask = new pkIPAddress((int)row.dwForwardMask);
            pkIPAddress nextHop = new pkIPAddress((int)row.dwForwardNextHop);
            ListViewItem item = new ListViewItem(destination.ToString() + "/" + mask.ToPrefix().ToString());
            item.SubItems.Add(nextHop.ToString());
            listViewRoutes.Items.Add(item);
        }
    }

    /// <summary>
    /// Rebuilds a Keys value from the key and modifier flags so it can be compared with the stored
    /// settings; F9 with Control and Alt becomes Keys.F9 | Control | Alt. The two checks are
    /// independent, so the same key in both settings does both actions.
    /// </summary>
    private void kbdHook_KeyPressed(object sender, KeyPressedEventArgs e)
    {
        Keys pressedKey = e.Key;
        if ((e.Modifier & global::IPConfig.ModifierKeys.Alt) == global::IPConfig.ModifierKeys.Alt)
        {
            pressedKey |= Keys.Alt;
        }
        if ((e.Modifier & global::IPConfig.ModifierKeys.Control) == global::IPConfig.ModifierKeys.Control)
        {
            pressedKey |= Keys.Control;
        }
        if ((e.Modifier & global::IPConfig.ModifierKeys.Shift) == global::IPConfig.ModifierKeys.Shift)
        {
            pressedKey |= Keys.Shift;
        }
        if (pressedKey.Equals(Settings.Default.launchInfoKey))
        {
            this.Focus();
            ShowPopupInfo();
        }
        if (pressedKey.Equals(Settings.Default.launchConfigKey))
        {
            FlagStartHidden = false;
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
            base.Show();
        }
    }

    private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
    {
        // Only the left button restores the window; the right button opens the tray menu.
        if (e.Button == MouseButtons.Left)
        {
            FlagStartHidden = false;
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
            base.Show();
            Activate();
        }
    }

    private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
        // Clicking the address label copies the whole address summary, and status tooltip 5
        // confirms it.
        if (e.ClickedItem.Name.Equals("iPAddressLabel"))
        {
            Clipboard.SetDataObject(e.ClickedItem.Text, true);
            statusLabel.Text = ToolTips.myMainPanesToolTip[5];
        }
    }

    private void statusStrip1_MouseEnter(object sender, EventArgs e)
    {
        // Underline and colour mark the address label as clickable while the pointer is on the
        // strip, with tooltip 4 shown meanwhile.
        iPAddressLabel.Font = new Font(iPAddressLabel.Font, iPAddressLabel.Font.Style | FontStyle.Underline);
        iPAddressLabel.ForeColor = Color.RoyalBlue;
        saveStatusText = statusLabel.Text;
        statusLabel.Text = ToolTips.myMainPanesToolTip[4];
    }

    private void statusStrip1_MouseLeave(object sender, EventArgs e)
    {
        iPAddressLabel.Font = new Font(iPAddressLabel.Font, FontStyle.Regular);
        iPAddressLabel.ForeColor = SystemColors.ControlText;
        statusLabel.Text = saveStatusText;
    }

    private void ti_MouseEnter(object sender, EventArgs e)
    {
        // Tag is the row index set by myAddIPItemsToMenu; selecting that row is how the submenu's
        // click handler knows which configuration to use.
        int itemIndex = int.Parse(((ToolStripItem)sender).Tag.ToString());
        listViewNetworks.Items[itemIndex].Selected = true;
        listViewNetworks.SelectedItems[0].EnsureVisible();
    }

    private void compactInterfacesMenu_Opening(object sender, CancelEventArgs e)
    {
    }
  }
}
