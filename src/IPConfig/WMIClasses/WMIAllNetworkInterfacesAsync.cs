/*
 * Collects, on a background thread, the caption and index of each IP-enabled network adapter
 * configuration that WMI reports. The constructor starts a BackgroundWorker at once. Its work
 * handler fills CaptionList and IndexList, and its completion handler sets Ready. Callers wait
 * until Ready is true before reading the lists, because the lists are written from the worker
 * thread after the object has already been returned. Failures on single adapters, and any
 * exception that ends the work, are recorded in the inherited error fields instead of being
 * thrown.
 */
namespace IPConfig.WMIClasses
{
    #region using directives

    using System;
    using System.ComponentModel;
    using System.Collections.Specialized;
    using System.Management;
    using System.Windows.Forms;

    #endregion

    public class WMIAllNetworkInterfacesAsync : WMIErrorhandler
    {
        #region public

        /// <summary>
        /// Parallel lists: entry i of CaptionList belongs with entry i of IndexList, as long as no
        /// adapter failed between its two adds.
        /// </summary>
        public StringCollection CaptionList = new StringCollection();
        public StringCollection IndexList = new StringCollection();
        public bool Ready = false;

        #endregion

        #region private

        /// <summary>
        /// Starts as true and is not changed here, so adapters whose ipEnabled is false are
        /// skipped.
        /// </summary>
        private bool myIPEnabledOnly = true;
        #endregion


        public WMIAllNetworkInterfacesAsync()
        {
            MakeListAsync();
        }



        private void MakeListAsync()
        {
            BackgroundWorker myWMIWorker = new BackgroundWorker();
            Ready = false;
            myWMIWorker.WorkerReportsProgress = true;

            myWMIWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(
                (object o, DoWorkEventArgs args) =>
                    {
                        System.Management.ManagementClass myMGMT = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                        ManagementObjectCollection myCOL = myMGMT.GetInstances();
                        string strIP;
                        String strCaption;

                        foreach (ManagementObject objMO in myCOL)
                        {
                            // The short-circuit means ipEnabled is only read when filtering is on.
                            if (!myIPEnabledOnly || (bool)objMO["ipEnabled"])
                            {
                                try
                                {
                                    // The caption is added before Index is cast, so if that cast
                                    // throws, CaptionList ends up one entry longer than IndexList.
                                    strCaption = (String)objMO["Caption"];
                                    CaptionList.Add(strCaption);
                                    // WMI returns Index as a UInt32, stored here as its decimal
                                    // string, so 7 becomes "7".
                                    strIP = System.Convert.ToString((UInt32)objMO["Index"]);
                                    IndexList.Add(strIP);
                                }
                                catch (Exception e)
                                {
                                    myErrorMsg = e.Message;
                                    myError = true;
                                }
                            }
                        }

                        return;
                    });

            myWMIWorker.ProgressChanged += new ProgressChangedEventHandler(
                delegate(object o, ProgressChangedEventArgs args) { return; });

            myWMIWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(
                (object o, RunWorkerCompletedEventArgs args) =>
                    {
                        // RunWorkerCompleted fires even when DoWork ended in an exception, so
                        // Ready alone does not mean the lists are complete; such an exception
                        // sets Error.
                        if (args.Error != null)
                        {
                            myErrorMsg = args.Error.Message;
                            myError = true;
                        }
                        this.Ready = true;
                        return;
                    });

            myWMIWorker.RunWorkerAsync();
        }

    }
}
