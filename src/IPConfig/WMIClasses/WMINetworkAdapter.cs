/*
 * Enables or disables network adapters through WMI's Win32_NetworkAdapter class. An instance is
 * built from either a WMI Index or an adapter caption. SetAdapterStatus walks every adapter
 * instance and matches by Index when no caption was given, otherwise by caption text and MAC
 * address. It then invokes Enable or Disable on each match. Failures are recorded in the inherited
 * Error and ErrorMsg instead of being thrown, so callers check Error after the call.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Management;

namespace IPConfig.WMIClasses
{
    /// <summary>
    /// Switches one network adapter on or off through Win32_NetworkAdapter, matched by the same
    /// caption format as WMIRenewDHCPLease or by its WMI Index.
    /// </summary>
    public class WMINetworkAdapter : WMIErrorhandler
    {
        public const bool Enable = true;
        public const bool Disable = false;

        public string AdapterType;
        public UInt16 Availability;

        private uint myAdapterIndex;
        private string myInterfaceCaption;

        public uint ConfigManagerErrorCode;

        public UInt16 NetConnectionStatus;

        private WMIReturnMsg myNetConnectionStatusMessage = new WMIReturnMsg();
        public string NetConnectionStatusMessage;

        public string NetConnectionID; 

        public bool NetEnabled;

        /// <summary>
        /// Such an instance has no caption, so SetAdapterStatus matches the adapter by its WMI
        /// Index instead.
        /// </summary>
        public WMINetworkAdapter(uint Index)
        {
            myAdapterIndex = Index;
        }

        public WMINetworkAdapter(string InterfaceCaption)
        {
            // The default mark is removed first so that the fixed-offset parsing in
            // SetAdapterStatus lands on the MAC characters.
            myInterfaceCaption = InterfaceSelectorForm.WithoutDefaultMark(InterfaceCaption);
        }

        /// <summary>
        /// The parameter hides the Enable constant: true enables and false disables. A nonzero
        /// Enable or Disable return code sets Error, as exceptions do.
        /// </summary>
        public void SetAdapterStatus(bool Enable)
        {

            ManagementClass myManagementClass = new ManagementClass("Win32_NetworkAdapter");
            ManagementObjectCollection myMOcollection = myManagementClass.GetInstances();

            FormatMAC MACFormat = new FormatMAC();
            // The twelve characters before the last one are taken as the MAC. For a 40-character
            // caption that is Substring(27, 12). A caption shorter than 13 characters throws here,
            // outside any catch.
            string myColonFormat = myInterfaceCaption == null ? null : MACFormat.ToColon(myInterfaceCaption.Substring(myInterfaceCaption.Length - 13, 12));

            // This drops the last 15 characters: the MAC, the closing character and the two
            // characters before the MAC. A 40-character caption keeps its first 25.
            string tmpIF = myInterfaceCaption == null ? null : myInterfaceCaption.Substring(0, myInterfaceCaption.Length - 15);

            string caption, macAddress;

            foreach (ManagementObject myManagementObject in myMOcollection)
            {


                try
                {
                    caption = (string)myManagementObject["Caption"];
                    macAddress = (string)myManagementObject["MACAddress"];
                    // The first 11 characters of the WMI caption are cut off, so only the
                    // remainder has to appear inside tmpIF. A caption shorter than 11 throws,
                    // which the catch below records as an error.
                    caption = caption.Substring(11, caption.Length - 11);
                    // The loop has no break, so every instance that matches is switched, not just
                    // the first.
                    if (myInterfaceCaption == null ? (uint)myManagementObject["Index"] == myAdapterIndex : (tmpIF.IndexOf(caption) != -1) && (macAddress.Equals(myColonFormat)))
                    {
                        uint res;
                        if (Enable)
                        {
                            ManagementBaseObject inputArgs = null;
                            ManagementBaseObject outputArgs = null;

                            inputArgs = myManagementObject.GetMethodParameters("Enable");

                            outputArgs = myManagementObject.InvokeMethod("Enable",
                                                                         inputArgs,
                                                                         null);

                            res = (uint)outputArgs["returnValue"];
                        }
                        else
                        {
                            ManagementBaseObject inputArgs = null;
                            ManagementBaseObject outputArgs = null;

                            inputArgs = myManagementObject.GetMethodParameters("Disable");

                            outputArgs = myManagementObject.InvokeMethod("Disable",
                                                                         inputArgs,
                                                                         null);

                            res = (uint)outputArgs["returnValue"];
                        }
                        // Only nonzero codes set the error. A later failure overwrites an earlier
                        // message, and nothing here sets myError back to false.
                        if (res != 0)
                        {
                            myErrorMsg = new WMIReturnMsg().ToMsg(res);
                            myError = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception is caught per instance, so the remaining adapters are still
                    // checked.
                    myErrorMsg = e.Message;
                    myError = true;
                }
                myManagementObject.Dispose();
            }
            myMOcollection.Dispose();
            myManagementClass.Dispose();
        }
    }
}
