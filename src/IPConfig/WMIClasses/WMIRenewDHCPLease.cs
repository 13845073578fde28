using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Management;
using System.Collections.Generic;

namespace IPConfig.WMIClasses
{
    /// <summary>
    /// Maps numeric WMI codes to text. One instance keeps the last text in myMsg, and both methods
    /// share it.
    /// </summary>
    public class WMIReturnMsg
    {
        /// <summary>
        /// The text for a code that is not listed.
        /// </summary>
        private string myMsg = "other";

        /// <summary>
        /// Codes not listed, such as 99 or anything above 100, give "other".
        /// </summary>
        public string ToMsg(uint Code)
        {
            switch (Code)
            {
                case 0:
                    //Successful completion, no reboot required
                    myMsg = "Successful completion, no reboot required";
                    break;
                case 1:
                    // Successful completion, reboot required 
                    myMsg = "Successful completion, reboot required";
                    break;
                case 64:
                    // Method not supported on this platform 
                    myMsg = "Method not supported on this platform";
                    break;
                case 65:
                    // Unknown failure 
                    myMsg = "Unknown failure";
                    break;
                case 66:
                    // Invalid subnet mask 
                    myMsg = "Invalid subnet mask";
                    break;
                case 67:
                    // An error occurred while processing an Instance that was returned 
                    myMsg = "An error occurred while processing an Instance that was returned";
                    break;
                case 68:
                    // Invalid input parameter 
                    myMsg = "Invalid input parameter";
                    break;
                case 69:
                    //More than 5 gateways specified 
                    myMsg = "More than 5 gateways specified";
                    break;
                case 70:
                    // Invalid IP address 
                    myMsg = "Invalid IP address";
                    break;
                case 71:
                    // Invalid gateway IP address 
                    myMsg = "Invalid gateway IP address";
                    break;
                case 72:
                    // An error occurred while accessing the Registry for the requested information 
                    myMsg = "An error occurred while accessing the Registry for the requested information";
                    break;
                case 73:
                    // Invalid domain name 
                    myMsg = "Invalid domain name";
                    break;
                case 74:
                    // Invalid host name 
                    myMsg = "Invalid host name";
                    break;
                case 75:
                    // No primary/secondary WINS server defined 
                    myMsg = "No primary/secondary WINS server defined";
                    break;
                case 76:
                    // Invalid file 
                    myMsg = "Invalid file";
                    break;
                case 77:
                    // Invalid system path 
                    myMsg = "Invalid system path";
                    break;
                case 78:
                    // File copy failed 
                    myMsg = "File copy failed";
                    break;
                case 79:
                    // Invalid security parameter 
                    myMsg = "Invalid security parameter";
                    break;
                case 80:
                    // Unable to configure TCP/IP service 
                    myMsg = "Unable to configure TCP/IP service";
                    break;
                case 81:
                    // Unable to configure DHCP service 
                    myMsg = "Unable to configure DHCP service";
                    break;
                case 82:
                    // Unable to renew DHCP lease 
                    myMsg = "Unable to renew DHCP lease";
                    break;
                case 83:
                    // Unable to release DHCP lease 
                    myMsg = "Unable to release DHCP lease";
                    break;
                case 84:
                    // IP not enabled on adapter 
                    myMsg = "IP not enabled on adapter";
                    break;
                case 85:
                    // IPX not enabled on adapter 
                    myMsg = "IPX not enabled on adapter";
                    break;
                case 86:
                    // Frame/network number bounds error 
                    myMsg = "Frame/network number bounds error";
                    break;
                case 87:
                    // Invalid frame type 
                    myMsg = "Invalid frame type";
                    break;
                case 88:
                    // Invalid network number 
                    myMsg = "Invalid network number";
                    break;
                case 89:
                    // Duplicate network number 
                    myMsg = "Duplicate network number";
                    break;
                case 90:
                    // Parameter out of bounds 
                    myMsg = "Parameter out of bounds";
                    break;
                case 91:
                    // Access denied 
                    myMsg = "Access denied";
                    break;
                case 92:
                    // Out of memory 
                    myMsg = "Out of memory";
                    break;
                case 93:
                    // Already exists 
                    myMsg = "Already exists";
                    break;
                case 94:
                    // Path, file or object not found
                    myMsg = "Path, file or object not found";
                    break;
                case 95:
                    // Unable to notify service 
                    myMsg = "Unable to notify service";
                    break;
                case 96:
                    // Unable to notify DNS service 
                    myMsg = "Unable to notify DNS service";
                    break;
                case 97:
                    // Interface not configurable 
                    myMsg = "Interface not configurable";
                    break;
                case 98:
                    // Not all DHCP leases could be released/renewed 
                    myMsg = "Not all DHCP leases could be released/renewed";
                    break;
                case 100:
                    // DHCP not enabled on adapter 
                    myMsg = "DHCP not enabled on adapter";
                    break;
                default:
                    myMsg = "other";
                    break;
            }
            return myMsg;
        }

        /// <summary>
        /// Accepts 0 to 12. Any other value gives "other".
        /// </summary>
        public string NetConnectionStatusToMsg(ushort Code)
        {
            switch (Code)
            {
                case 0:
                    myMsg = "Disconnected";
                    break;
                case 1:
                    myMsg = "Connecting";
                    break;
                case 2:
                    myMsg = "Connected";
                    break;
                case 3:
                    myMsg = "Disconnecting";
                    break;
                case 4:
                    myMsg = "Hardware not present";
                    break;
                case 5:
                    myMsg = "Hardware disabled";
                    break;
                case 6:
                    myMsg = "Hardware malfunction";
                    break;
                case 7:
                    myMsg = "Media disconnected";
                    break;
                case 8:
                    myMsg = "Authenticating";
                    break;
                case 9:
                    myMsg = "Authentication succeeded";
                    break;
                case 10:
                    myMsg = "Authentication failed";
                    break;
                case 11:
                    myMsg = "Invalid address";
                    break;
                case 12:
                    myMsg = "Credentials required";
                    break;
                default:
                    myMsg = "other";
                    break;
            }
            return myMsg;
        }

        public WMIReturnMsg()
        {
        }
    }

    /// <summary>
    /// Base for the WMI wrappers that holds the last caught exception's message. Nothing here
    /// clears myError, so after one failure Error stays true for the life of the object.
    /// </summary>
    public class WMIErrorhandler
    {
        protected bool myError;
        protected string myErrorMsg;

        public  bool Error
		    {
			    get { return myError;}
		    }

        public string ErrorMsg
        {
            get { return myErrorMsg; }
        }


        public WMIErrorhandler()
        {
        }
    }

    /// <summary>
    /// Releases and then renews the DHCP lease of the adapter named by the caption.
    /// </summary>
    public class WMIRenewDHCPLease: WMIErrorhandler
    {
        private string myInterfaceCaption;
        private uint myResult;

        /// <summary>
        /// The caption must end in twelve MAC characters followed by one closing character, with
        /// two characters before the MAC that are dropped. See the parsing in myRenew. The tree's
        /// default mark after it is dropped first.
        /// </summary>
        public WMIRenewDHCPLease(string InterfaceCaption)
        {
            myInterfaceCaption = InterfaceSelectorForm.WithoutDefaultMark(InterfaceCaption);
        }

        /// <summary>
        /// Always returns true, so read Error and Result for the outcome. A caption shorter than 15
        /// characters or a null ipEnabled value throws out of here instead of setting Error.
        /// </summary>
        public bool Renew()
        {
            myRenew();
            return true;
        }


        /// <summary>
        /// Return code of the last RenewDHCPLease call, readable through WMIReturnMsg.ToMsg. It
        /// stays 0 when no adapter matched, which looks the same as success.
        /// </summary>
        public uint Result
        {
            get { return myResult; }
        }


        // Private Method for Releasing and Renewing a DHCP lease
        private void myRenew()
        {
            //List the Network Adapters

            ManagementClass myManagementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection myMOcollection = myManagementClass.GetInstances();

            FormatMAC MACFormat = new FormatMAC();
            // For "Intel Ethernet (001122334455)", which is 29 characters, this takes 12
            // characters from index 16, giving "001122334455". It throws if the caption is under
            // 13 characters.
            string myColonFormat = MACFormat.ToColon(myInterfaceCaption.Substring(myInterfaceCaption.Length - 13, 12));

            // Same example: the first 29 - 15 = 14 characters, "Intel Ethernet", dropping " (" and
            // the MAC part.
            string tmpIF = myInterfaceCaption.Substring(0, myInterfaceCaption.Length - 15);

            string caption, macAddress;
            foreach (ManagementObject myManagementObject in myMOcollection)
            {

                // This cast runs outside the try blocks, so a null ipEnabled throws out of the
                // loop and out of Renew.
                if ((bool)myManagementObject["ipEnabled"])
                {
                    try
                    {
                        macAddress = (string)myManagementObject["MACAddress"];
                        caption = (string)myManagementObject["Caption"];
                        // Removes the first 11 characters of the WMI caption. A caption under 11
                        // characters throws and is caught below, and the loop goes on with the
                        // next adapter.
                        caption = caption.Substring(11, caption.Length - 11);

                        // Both must hold: the trimmed WMI caption is a substring of the given
                        // name, and the MAC is an exact, case-sensitive string match. A null
                        // MACAddress throws and is recorded as an error.
                        if (tmpIF.IndexOf(caption) != -1 && macAddress.Equals(myColonFormat))
                        {

                            try
                            {
                                ManagementBaseObject inputArgs = null;
                                ManagementBaseObject outputArgs = null;

                                inputArgs = myManagementObject.GetMethodParameters("ReleaseDHCPLease");

                                outputArgs = myManagementObject.InvokeMethod("ReleaseDHCPLease",
                                                                             inputArgs,
                                                                             null);
                                // The release code is overwritten below, and the renew step runs
                                // whatever it returned.
                                myResult = (uint)outputArgs["returnValue"];

                                inputArgs = myManagementObject.GetMethodParameters("RenewDHCPLease");

                                outputArgs = myManagementObject.InvokeMethod("RenewDHCPLease",
                                                                             inputArgs,
                                                                             null);

                                // If several configurations match, Result keeps the last one's
                                // code and Error keeps the last failure.
                                myResult = (uint)outputArgs["returnValue"];
                            }
                            catch (Exception e)
                            {
                                // Only the message of the failed call is kept, and the loop
                                // continues with the next adapter.
                                myErrorMsg = e.Message;
                                myError = true;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        myErrorMsg = e.Message;
                        myError = true;
                    }
                }
                myManagementObject.Dispose();
            }
            myMOcollection.Dispose();
            myManagementClass.Dispose();
        }
    }
}
