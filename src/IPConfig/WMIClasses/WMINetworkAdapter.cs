using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Management;

namespace IPConfig.WMIClasses
{
    /// <summary>
    /// Switches one network adapter on or off through Win32_NetworkAdapter, matched by the same
    /// caption format as WMIRenewDHCPLease.
    /// </summary>
    public class WMINetworkAdapter : WMIErrorhandler
    {
        /// <summary>
        /// Pass these to SetAdapterStatus.
        /// </summary>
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
        /// This leaves the caption null, so SetAdapterStatus on such an instance throws a
        /// NullReferenceException before any adapter is touched.
        /// </summary>
        public WMINetworkAdapter(uint Index)
        {
            myAdapterIndex = Index;
        }

        public WMINetworkAdapter(string InterfaceCaption)
        {
            myInterfaceCaption = InterfaceSelectorForm.WithoutDefaultMark(InterfaceCaption);
        }

        /// <summary>
        /// The parameter hides the Enable constant: true enables and false disables. The Enable or
        /// Disable return code is not kept, and only exceptions set Error.
        /// </summary>
        public void SetAdapterStatus(bool Enable)
        {

            ManagementClass myManagementClass = new ManagementClass("Win32_NetworkAdapter");
            ManagementObjectCollection myMOcollection = myManagementClass.GetInstances();

            FormatMAC MACFormat = new FormatMAC();
            string myColonFormat = MACFormat.ToColon(myInterfaceCaption.Substring(myInterfaceCaption.Length - 13, 12));

            string tmpIF = myInterfaceCaption.Substring(0, myInterfaceCaption.Length - 15);

            string s, s1;

            foreach (ManagementObject myManagementObject in myMOcollection)
            {


                try
                {
                    s = (string)myManagementObject["Caption"];
                    s1 = (string)myManagementObject["MACAddress"];
                    // Drops the first 11 caption characters, as in WMIRenewDHCPLease. A shorter
                    // caption throws and is recorded, and the loop moves on.
                    s = s.Substring(11, s.Length - 11);
                    if ((tmpIF.IndexOf(s) != -1) && (s1.Equals(myColonFormat)))
                    {

                        if (Enable)
                        {
                            ManagementBaseObject inputArgs = null;
                            ManagementBaseObject outputArgs = null;

                            inputArgs = myManagementObject.GetMethodParameters("Enable");

                            outputArgs = myManagementObject.InvokeMethod("Enable",
                                                                         inputArgs,
                                                                         null);

                            uint res = (uint)outputArgs["returnValue"];
                        }
                        else
                        {
                            ManagementBaseObject inputArgs1 = null;
                            ManagementBaseObject outputArgs1 = null;

                            inputArgs1 = myManagementObject.GetMethodParameters("Disable");

                            outputArgs1 = myManagementObject.InvokeMethod("Disable",
                                                                         inputArgs1,
                                                                         null);

                            uint res = (uint)outputArgs1["returnValue"];
                        }

                    }
                }
                catch (Exception e)
                {
                    myErrorMsg = e.Message;
                    myError = true;
                }
            }
        }
    }
}
