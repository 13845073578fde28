/*
 * Builds a tree of the machine's network interfaces on a background thread, and fills a compact
 * list with one row per shown interface. fillInterfaceTree stores the caller's controls in fields
 * and starts myFillInterfaceTree on a new thread. Every control change from that thread is
 * marshalled through Invoke, and each call finishes before the next one runs. Settings for
 * filtering, colours and the default interface are read and partly rewritten during the walk. When
 * the walk meets a connected adapter with a static address that is not in the network list yet,
 * AddStaticIPToNetworkList can offer to add it, and sets the changed flag that configChanged
 * exposes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;

namespace IPConfig
{
   /// <summary>
   /// Holds the target controls for one fill run; the worker thread reads them from its fields
   /// after fillInterfaceTree has set them.
   /// </summary>
   internal class FillIfTree
   {
      /// <summary>
      /// Bundle of controls passed by ref, so the caller gets back the worker thread that
      /// fillInterfaceTree creates and starts.
      /// </summary>
      public struct Params
      {
         public System.Windows.Forms.TreeView myInterfaceTreeView;
         public System.Windows.Forms.ListView myCompactListView;
         public System.Windows.Forms.ListView myNetworkListView;
         public System.Windows.Forms.StatusStrip myStatusStrip;
         public ToolStripMenuItem myOnlyDefaultInterface;
         public System.Threading.Thread myFillIfThread;
         public MainForm myMainForm;
      }

      /// <summary>
      /// These six fields are all assigned in fillInterfaceTree before the thread starts, so the
      /// worker sees them set.
      /// </summary>
      TreeView myTreeView;
      StatusStrip myStatusStrip;
      ToolStripMenuItem myViewOnlyDefaultInterface;
      ListView myCompactListView;
      ListView myNetworkListView;
      MainForm myMainForm;
      /// <summary>
      /// Set to true only when the user accepts a static address into the network list; nothing
      /// here clears it except the configChanged setter.
      /// </summary>
      private bool myConfigChanged;

      /// <summary>
      /// Lets the caller see whether the network list was extended during a fill and reset the
      /// flag.
      /// </summary>
      public bool configChanged
      {
         get { return myConfigChanged; }
         set { myConfigChanged = value; }
      }

      // fill the interface tree
      public void fillInterfaceTree(ref Params myParameters)
      {
         try
         {
            myTreeView = myParameters.myInterfaceTreeView;
            myCompactListView = myParameters.myCompactListView;
            myNetworkListView = myParameters.myNetworkListView;
            myStatusStrip = myParameters.myStatusStrip;
            myViewOnlyDefaultInterface = myParameters.myOnlyDefaultInterface;
            // The lambda takes the ParameterizedThreadStart argument and ignores it.
            myParameters.myFillIfThread = new Thread(_ => myFillInterfaceTree());
            myMainForm = myParameters.myMainForm;

            // Started only after myMainForm is assigned, because the worker may use it when adding
            // a static entry.
            myParameters.myFillIfThread.Start();
         }
         catch
         {
         }
      }

      /// <summary>
      /// Walks a subtree, expanding or collapsing only interface nodes (level 1) whose Tag counts
      /// as connected.
      /// </summary>
      private void expandConnectedNodesRecursive(TreeNode treeNode, bool expandNode)
      {
         // The Level test short-circuits first, so the int cast runs only on interface nodes;
         // their Tag is always set to an int in myFillInterfaceTree, while deeper detail nodes
         // carry no Tag.
         if (treeNode.Level == 1 && (int)treeNode.Tag > 0)
         {
            if (expandNode)
            {
               // The root is expanded too, or an expanded interface would stay hidden under a
               // collapsed machine node.
               myTreeView.Invoke((MethodInvoker)delegate { myTreeView.Nodes[0].Expand(); });
               myTreeView.Invoke((MethodInvoker)delegate { treeNode.Expand(); });
            }
            else
            {
               // Collapsing leaves the root as it is.
               myTreeView.Invoke((MethodInvoker)delegate { treeNode.Collapse(); });
            }
         }
         foreach (TreeNode childNode in treeNode.Nodes)
         {
            expandConnectedNodesRecursive(childNode, expandNode);
         }
      }

      /// <summary>
      /// Applies the expand or collapse choice to every top-level node, which here is the single
      /// machine root.
      /// </summary>
      private void expandConnectedNodes(bool doExpand)
      {
         TreeNodeCollection nodes = myTreeView.Nodes;
         foreach (TreeNode node in nodes)
         {
            expandConnectedNodesRecursive(node, doExpand);
         }
      }

      /// <summary>
      /// Runs on the worker thread: clears the tree and compact list, then adds one branch and one
      /// list row for each interface that has IPv4 properties and passes the connected-only and
      /// default-only filters. Any exception ends the fill at that point with no message, which can
      /// leave the wait cursor and status text in place.
      /// </summary>
      private void myFillInterfaceTree()
      {
         System.Net.NetworkInformation.IPv4InterfaceProperties ipv4IfProperties;
         IPHelper adapterInfo;
         IP_ADAPTER_INFO_EX infoBlock;
         System.Net.NetworkInformation.NetworkInterface[] myNetworkAdapters;
         TreeNode RootNode;
         FormatMAC myMAC;
         Color netConnColor, netDisColor, netLabelColor;
         string tmpStr;
         string ifDescription;

         try
         {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            ipv4IfProperties = null;
            infoBlock = new IP_ADAPTER_INFO_EX();
            RootNode = null;
            adapterInfo = new IPHelper();
            myMAC = new FormatMAC();
            tmpStr = string.Empty;
            ifDescription = string.Empty;
            // Each UI step goes through Invoke because this code is not on the control's thread;
            // Invoke also blocks, so a node created in one call is ready for the next.
            myTreeView.Invoke((MethodInvoker)delegate { myTreeView.Cursor = Cursors.WaitCursor; });
            myTreeView.Invoke((MethodInvoker)delegate { myTreeView.Nodes.Clear(); });
            myTreeView.Invoke((MethodInvoker)delegate { myStatusStrip.Items[0].Text = "Determining network interfaces..."; });
            // A snapshot of the interfaces taken once per fill; later changes show only on the
            // next run.
            myNetworkAdapters = NetworkInterface.GetAllNetworkInterfaces();
            myTreeView.Invoke((MethodInvoker)delegate { RootNode = myTreeView.Nodes.Add(Environment.MachineName); });
            // Tag 0 marks the root as not a connected interface.
            myTreeView.Invoke((MethodInvoker)delegate { RootNode.Tag = 0; });
            netConnColor = new Color();
            netDisColor = new Color();
            netLabelColor = new Color();
            netConnColor = global::IPConfig.Properties.Settings.Default.enabledInterfaceColor;
            netDisColor = global::IPConfig.Properties.Settings.Default.disabledInterfaceColor;
            // Reset on every fill, so the flag reflects only what this run finds.
            global::IPConfig.Properties.Settings.Default.defaultInterfaceValid = false;
            myCompactListView.Invoke((MethodInvoker)delegate { myCompactListView.Items.Clear(); });

            // The list row is built up during the loop and added to the compact list only at the
            // end of the branch.
            foreach (NetworkInterface adapter in myNetworkAdapters)
            {
               ListViewItem myLi = new ListViewItem();
               System.Net.NetworkInformation.IPInterfaceProperties adapterIPProperties = adapter.GetIPProperties();
               System.Net.NetworkInformation.PhysicalAddress physAddress = adapter.GetPhysicalAddress();

               // Returns null for an adapter without IPv4 support; such adapters are skipped
               // entirely by the check below.
               ipv4IfProperties = adapterIPProperties.GetIPv4Properties();
               ifDescription = adapter.Description;
               // The stored default interface is compared with this combined text, e.g. a
               // description followed by " [001122AABBCC]", so a match needs both the description
               // and the MAC to agree.
               if (!string.IsNullOrEmpty(physAddress.ToString()))
               {
                  ifDescription += " [" + physAddress.ToString() + "]";
               }
               if (ipv4IfProperties != null)
               {
                  if (!global::IPConfig.Properties.Settings.Default.onlyConnectedInterfaces || adapter.OperationalStatus == OperationalStatus.Up)
                  {
                     // Passes when the default-only filter is off, or when this adapter's text
                     // equals the stored default interface.
                     if (!global::IPConfig.Properties.Settings.Default.onlyDefaultInterface || !(global::IPConfig.Properties.Settings.Default.defaultInterface != ifDescription))
                     {
                        // If the default interface is found but is not up, the default-only filter
                        // is switched off so that later fills show every interface.
                        if (global::IPConfig.Properties.Settings.Default.defaultInterface == ifDescription)
                        {
                           global::IPConfig.Properties.Settings.Default.defaultInterfaceValid = ((adapter.OperationalStatus == OperationalStatus.Up) ? true : false);
                           if (global::IPConfig.Properties.Settings.Default.defaultInterfaceValid == false)
                           {
                              global::IPConfig.Properties.Settings.Default.onlyDefaultInterface = false;
                           }
                        }
                        TreeNode NewNode = null;
                        myTreeView.Invoke((MethodInvoker)delegate { NewNode = RootNode.Nodes.Add(ifDescription); });
                        TreeNode TmpNode = null;

                        Font fnt = new Font(myTreeView.Font, myTreeView.Font.Style);
                        if (adapter.OperationalStatus == OperationalStatus.Up)
                        {
                           netLabelColor = netConnColor;
                           // Tag 1 marks a connected interface; it grows below with each address
                           // and drives expandConnectedNodes.
                           myTreeView.Invoke((MethodInvoker)delegate { NewNode.Tag = 1; });
                        }
                        else
                        {
                           netLabelColor = netDisColor;
                           myTreeView.Invoke((MethodInvoker)delegate { NewNode.Tag = 0; });
                        }

                        // Copies the boxed value 0 or 1; later increments of the node's Tag
                        // replace the node's object and leave this row's Tag unchanged.
                        myLi.Tag = NewNode.Tag;

                        // NewNode.Text still equals ifDescription here, because " (default)" is
                        // appended only inside this branch.
                        if (NewNode.Text == global::IPConfig.Properties.Settings.Default.defaultInterface && adapter.OperationalStatus == OperationalStatus.Up)
                        {
                           myTreeView.Invoke((MethodInvoker)delegate { NewNode.NodeFont = new Font(fnt.Name, fnt.Size, FontStyle.Underline); });
                           myTreeView.Invoke((MethodInvoker)delegate { NewNode.Text += " (default)"; });
                           myViewOnlyDefaultInterface.Enabled = true;
                           global::IPConfig.Properties.Settings.Default.defaultInterfaceValid = true;
                           myLi.Font = new Font(fnt.Name, fnt.Size, FontStyle.Underline);
                        }
                        // The copy is needed only for its name and size in the underlined fonts
                        // above.
                        fnt.Dispose();
                        myTreeView.Invoke((MethodInvoker)delegate { NewNode.ForeColor = netLabelColor; });
                        if (ipv4IfProperties != null)
                        {
                           // Index printed as four hex digits, e.g. index 11 becomes "0x000b".
                           myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("Index: 0x" + ipv4IfProperties.Index.ToString("x4")); });
                           myLi.Text = "0x" + ipv4IfProperties.Index.ToString("x4");
                           myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        }
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("Name: " + adapter.Name); });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("Description: " + adapter.Description); });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("GUID: " + adapter.Id); });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("Adapter Type: " + adapter.NetworkInterfaceType.ToString()); });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("Link Status: " + adapter.OperationalStatus.ToString()); });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        // Grouped thousands, e.g. 100000000 shows as "100,000,000" in a culture
                        // that uses commas.
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("Speed: " + string.Format("{0:0,0}", adapter.Speed)); });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("MAC Address: " + myMAC.ToColon(physAddress)); });
                        myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });

                        // The block is reused for every adapter; only the adapter name is set
                        // before it goes by ref to GetAdaptersInfo, and the address and gateway
                        // lists below are read from it afterwards.
                        infoBlock.adapterInfo.AdapterName = adapter.Id;
                        adapterInfo.GetAdaptersInfo(ref infoBlock);
                        TreeNode IPNode = null;
                        // TmpNode is now the MAC Address node, so TreeIpNode.Parent is this
                        // interface node.
                        TreeNode TreeIpNode = TmpNode;

                        for (int i = 0; i < infoBlock.IpAddressList2.Count; i++)
                        {
                           // Only a connected interface (Tag not 0) is counted up, so a connected
                           // adapter with two addresses ends with Tag 3, while a disconnected one
                           // stays at 0.
                           if (Convert.ToInt32(TreeIpNode.Parent.Tag) != 0)
                           {
                              myTreeView.Invoke((MethodInvoker)delegate { TreeIpNode.Parent.Tag = Convert.ToInt32(TreeIpNode.Parent.Tag) + 1; });
                           }
                           string tmpIPString = "IP Address ";
                           // The DHCP flag from the block decides the label for every address of
                           // this adapter.
                           if (ipv4IfProperties != null && infoBlock.adapterInfo.DhcpEnabled != 0)
                           {
                              tmpIPString += "(by DHCP) :";
                           }
                           else
                           {
                              tmpIPString += "(static) :";
                              if (adapter.OperationalStatus == OperationalStatus.Up)
                              {
                                 // Only connected static adapters are offered for the network
                                 // list; the helper always looks at the first address, whatever i
                                 // is.
                                 AddStaticIPToNetworkList(infoBlock, adapterIPProperties);
                              }
                           }
                           myTreeView.Invoke((MethodInvoker)delegate { IPNode = NewNode.Nodes.Add(tmpIPString + infoBlock.IpAddressList2[i].IpAddress.Address); });
                           myTreeView.Invoke((MethodInvoker)delegate { IPNode.ForeColor = netLabelColor; });
                           // The compact row shows only the first address.
                           if (i == 0)
                           {
                              myLi.SubItems.Add(infoBlock.IpAddressList2[i].IpAddress.Address);
                           }
                           myTreeView.Invoke((MethodInvoker)delegate { TmpNode = IPNode.Nodes.Add("Subnet mask: " + infoBlock.IpAddressList2[i].IpMask.Address); });
                           myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                           myTreeView.Invoke((MethodInvoker)delegate { TmpNode = IPNode.Nodes.Add("NTE context: " + infoBlock.IpAddressList2[i].Context.ToString()); });
                           myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        }
                        TreeNode GatewayNode = null;
                        for (int i = 0; i < infoBlock.GatewayList2.Count; i++)
                        {
                           tmpStr = infoBlock.GatewayList2[i].IpAddress.Address;
                           // An empty gateway address is shown as "none".
                           if (string.IsNullOrEmpty(tmpStr))
                           {
                              tmpStr = "none";
                           }
                           myTreeView.Invoke((MethodInvoker)delegate { GatewayNode = NewNode.Nodes.Add("Default Gateway: " + tmpStr); });
                           myTreeView.Invoke((MethodInvoker)delegate { GatewayNode.ForeColor = netLabelColor; });
                        }

                        // Builds text such as "enabled, not active" from the two APIPA flags.
                        if (ipv4IfProperties != null)
                        {
                           if (ipv4IfProperties.IsAutomaticPrivateAddressingEnabled)
                              tmpStr = "enabled";
                           else
                              tmpStr = "disabled";
                           if (ipv4IfProperties.IsAutomaticPrivateAddressingActive)
                              tmpStr += ", active";
                           else
                              tmpStr += ", not active";
                           myTreeView.Invoke((MethodInvoker)delegate { TmpNode = NewNode.Nodes.Add("APIPA: " + tmpStr); });
                           myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                        }
                        if (ipv4IfProperties != null)
                        {
                           TreeNode DHCPNode = null;
                           TreeNode DNSNode = null;

                           // The DHCP branch and the yes/no column follow the block's DhcpEnabled
                           // flag.
                           if (infoBlock.adapterInfo.DhcpEnabled != 0)
                           {
                              myTreeView.Invoke((MethodInvoker)delegate { DHCPNode = NewNode.Nodes.Add("DHCP"); });
                              myTreeView.Invoke((MethodInvoker)delegate { DHCPNode.ForeColor = netLabelColor; });
                              foreach (IPAddress address in adapterIPProperties.DhcpServerAddresses)
                              {
                                 myTreeView.Invoke((MethodInvoker)delegate { TmpNode = DHCPNode.Nodes.Add("DHCP Server: " + address.ToString()); });
                                 myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                              }
                              // A lease time of zero is treated as absent and gets no node.
                              if (infoBlock.adapterInfo.LeaseObtained != 0)
                              {
                                 string myTime;
                                 ConvertDHCPLeaseTime dhcpLease1 = new ConvertDHCPLeaseTime(infoBlock.adapterInfo.LeaseObtained, out myTime);
                                 myTreeView.Invoke((MethodInvoker)delegate { TmpNode = DHCPNode.Nodes.Add("DHCP Lease Obtained: " + myTime); });
                                 myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                              }
                              if (infoBlock.adapterInfo.LeaseExpires != 0)
                              {
                                 string myTime;
                                 ConvertDHCPLeaseTime dhcpLease2 = new ConvertDHCPLeaseTime(infoBlock.adapterInfo.LeaseExpires, out myTime);
                                 myTreeView.Invoke((MethodInvoker)delegate { TmpNode = DHCPNode.Nodes.Add("DHCP Lease Expires: " + myTime); });
                                 myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                              }
                              myLi.SubItems.Add("yes");
                           }
                           else
                           {
                              myLi.SubItems.Add("no");
                           }
                           DNSNode = null;
                           if (adapterIPProperties.DnsAddresses.Count != 0)
                           {
                              // The DNS node is created lazily on the first IPv4 server, so an
                              // adapter with only IPv6 DNS servers gets no DNS node and no domain
                              // line.
                              bool bFirst = false;
                              foreach (IPAddress address in adapterIPProperties.DnsAddresses)
                              {
                                 if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                 {
                                    if (bFirst == false)
                                    {
                                       myTreeView.Invoke((MethodInvoker)delegate { DNSNode = NewNode.Nodes.Add("DNS"); });
                                       myTreeView.Invoke((MethodInvoker)delegate { DNSNode.ForeColor = netLabelColor; });
                                       string dnsSuffix = adapterIPProperties.DnsSuffix;
                                       if (!string.IsNullOrEmpty(dnsSuffix))
                                       {
                                          myTreeView.Invoke((MethodInvoker)delegate { TmpNode = DNSNode.Nodes.Add("DNS Domain: " + dnsSuffix); });
                                          myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                                       }
                                    }
                                    bFirst = true;
                                    myTreeView.Invoke((MethodInvoker)delegate { TmpNode = DNSNode.Nodes.Add("DNS Server: " + address.ToString()); });
                                    myTreeView.Invoke((MethodInvoker)delegate { TmpNode.ForeColor = netLabelColor; });
                                 }
                              }
                           }
                        }

                        // Description text including the MAC, plus the interface's link colour,
                        // complete the row before it is added.
                        myLi.SubItems.Add(ifDescription);
                        myLi.ForeColor = netLabelColor;
                        myCompactListView.Invoke((MethodInvoker)delegate { myCompactListView.Items.Add(myLi); });
                     }
                  }
               }
            }
            // After all adapters, the root is opened and the saved expand setting is applied to
            // the connected interfaces.
            myTreeView.Invoke((MethodInvoker)delegate { RootNode.Expand(); });
            expandConnectedNodes(global::IPConfig.Properties.Settings.Default.expandConnectedNodes);
            myTreeView.Invoke((MethodInvoker)delegate { myTreeView.Cursor = Cursors.Default; });
            myTreeView.Invoke((MethodInvoker)delegate { myStatusStrip.Items[0].Text = string.Empty; });
         }
         catch
         {
         }
      }

      /// <summary>
      /// Offers to add the adapter's first static address as a new row in the network list if no
      /// row there has that exact address text. On Yes it builds the row, sorts the list, selects
      /// and shows the row, and tells the main form. Exceptions are swallowed.
      /// </summary>
      private void AddStaticIPToNetworkList(IP_ADAPTER_INFO_EX infoBlock, System.Net.NetworkInformation.IPInterfaceProperties adapterIPProperties)
      {
         try
         {
            ListViewItem mySearchItem = new ListViewItem();
            string TmpIP = infoBlock.IpAddressList2[0].IpAddress.Address;

            // The initial item is overwritten here. A null result means no row holds exactly this
            // address in its address column.
            myNetworkListView.Invoke((MethodInvoker)delegate
            {
               mySearchItem = myNetworkListView.Items.Count == 0 ? null : myNetworkListView.FindItemWithText(infoBlock.IpAddressList2[0].IpAddress.Address.ToString(), false, 0, false);
            });

            // Only an address not yet listed leads to a prompt; an existing row means nothing
            // happens.
            if (mySearchItem == null)
            {
               string strMessage = "Found a static IP address setup " + infoBlock.IpAddressList2[0].IpAddress.Address + " " + infoBlock.IpAddressList2[0].IpMask.Address + "\n";
               strMessage = strMessage + "Add this configuration to the list of networks?";
               // Shown from the worker thread; the fill waits here until the user answers.
               if (MessageBox.Show(strMessage, "WinIPConfig", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
               {
                  ListViewItem myAddStaticItem = new ListViewItem();
                  meldetra.pkIPNetwork myIPNetwork = new meldetra.pkIPNetwork(infoBlock.IpAddressList2[0].IpAddress.Address, infoBlock.IpAddressList2[0].IpMask.Address);

                  myAddStaticItem.Text = infoBlock.IpAddressList2[0].IpAddress.Address;
                  // The network column combines the pkIPNetwork address with the ToPrefix result
                  // of its mask, separated by "/".
                  myAddStaticItem.SubItems.Add(myIPNetwork.GetIPAddress().ToString() + "/" + myIPNetwork.GetSubnetMask().ToPrefix());
                  myAddStaticItem.SubItems.Add(infoBlock.IpAddressList2[0].IpMask.Address);
                  if (!infoBlock.GatewayList2[0].IpAddress.Address.ToString().Equals("0.0.0.0"))
                  {
                     myAddStaticItem.SubItems.Add(infoBlock.GatewayList2[0].IpAddress.Address);
                  }
                  else
                  {
                     myAddStaticItem.SubItems.Add(string.Empty);
                  }
                  myAddStaticItem.SubItems.Add("1");
                  myAddStaticItem.SubItems.Add("1");
                  string dns = string.Empty;
                  // Only the first DNS server is used, and only if it is IPv4; otherwise the
                  // column is left empty.
                  if (adapterIPProperties.DnsAddresses.Count > 0)
                  {
                     IPAddress dnsAdress = adapterIPProperties.DnsAddresses[0];
                     if (dnsAdress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                     {
                        dns = dnsAdress.ToString();
                     }
                  }
                  myAddStaticItem.SubItems.Add(dns);
                  myAddStaticItem.SubItems.Add("Added by WinIPConfig");
                  myNetworkListView.Invoke((MethodInvoker)delegate
                  {
                     myNetworkListView.Items.Add(myAddStaticItem);
                  });
                  // Sorting is set and run before selecting, so EnsureVisible scrolls to the row's
                  // final sorted position.
                  myNetworkListView.Invoke((MethodInvoker)delegate
                  {
                     myNetworkListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
                  });
                  myNetworkListView.Invoke((MethodInvoker)delegate
                  {
                     myNetworkListView.Sort();
                  });
                  myNetworkListView.Invoke((MethodInvoker)delegate
                  {
                     myAddStaticItem.Selected = true;
                  });
                  myNetworkListView.Invoke((MethodInvoker)delegate
                  {
                     myAddStaticItem.EnsureVisible();
                  });
                  // Read by the caller through configChanged.
                  myConfigChanged = true;
                  myMainForm.Invoke((MethodInvoker)delegate
                  {
                     // Called on the UI thread, after the new row is in the list.
                     myMainForm.addIPItemsToMenu();
                  });
               }
            }
         }
         catch (Exception)
         {
         }
      }
   }
}
