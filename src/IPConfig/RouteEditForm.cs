namespace IPConfig
{
    using System.Windows.Forms;
    using System.Diagnostics;
    using meldetra;
    using System;

    public partial class RouteEditForm :  Form
    {
        /// <summary>
        /// Adds network route into routing table.
        /// </summary>
        /// <param name="destination">destination network specification (address/prefix)</param>
        /// <param name="subnet">string with subent mask (form xxx.xxx.xxx.xxx)</param>
        /// <param name="nexthop">IP address of next hop</param>
        /// <param name="metric">metric value</param>
        /// <param name="ifIndex">interface index</param>
        /// <param name="persistent">true - defines persistent route, false - not persistent route (deleted after server reboot or reconnection)</param>
        public bool AddRoute(string destination, string subnet, string nexthop, string metric, 
            int ifIndex, bool persistent)
        {
            try
            {
                // All parts go into one command-line string, so a space or quote in a value would
                // split it into extra route.exe arguments.
                if (!IsSafeArgument(destination) || !IsSafeArgument(subnet) ||
                    !IsSafeArgument(nexthop) || !IsSafeArgument(metric))
                {
                    myErrMsg = "Invalid route parameter.";
                    return false;
                }
                Process myNewProcess = new Process();
                myNewProcess.StartInfo.FileName = @"route.exe";
                myNewProcess.StartInfo.Arguments = "add " + destination + " mask " + subnet + " " + nexthop + " metric " + metric;
                // An ifIndex of 0 means no interface was chosen, so the "if" option is omitted.
                if (ifIndex != 0) myNewProcess.StartInfo.Arguments += $" if {ifIndex}";
                if (persistent) myNewProcess.StartInfo.Arguments += $" -p";
                // hide from user so we can handle errors
                myNewProcess.StartInfo.CreateNoWindow = true;
                myNewProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // Redirecting standard error needs UseShellExecute set to false.
                myNewProcess.StartInfo.UseShellExecute = false;
                // logon/logout causes Access Denied on WindowsXP, so we redirect
                // standard error stream
                myNewProcess.StartInfo.RedirectStandardError = true;

                myNewProcess.Start();
                // Read standard error to the end before WaitForExit, or the child can block on a
                // full pipe while we wait for it, and both hang.
                myErrMsg = myNewProcess.StandardError.ReadToEnd();
                myNewProcess.WaitForExit();
                myNewProcess.Close();
                // Success is judged only by route.exe writing nothing to standard error.
                return string.IsNullOrEmpty(myErrMsg);
            }
            catch (Exception e)
            {
                myErrMsg = e.Message;
                return false;
            }
        }

        private static bool IsSafeArgument(string value)
        {
            if (value == null) return true;
            foreach (char c in value)
            {
                if (char.IsWhiteSpace(c) || c == '"') return false;
            }
            return true;
        }

        /// <summary>
        /// Shows system error message in message box.
        /// </summary>
        public void ShowErrorMsg()
        {
            // Shows the text that the last AddRoute call left in myErrMsg.
            string msg = $"Creation of route \"{textBoxIPDestination.Text}\" failed.\n";
            msg += myErrMsg;
            System.Windows.Forms.MessageBox.Show(msg, "WinIPConfig",
                MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
