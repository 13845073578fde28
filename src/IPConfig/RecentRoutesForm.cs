/*
 * Shows routes in a single-select list and, once the dialog closes with OK, copies the chosen
 * route into a caller's Route.
 */
namespace IPConfig
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the recent routes for the route editor to take one over.
    /// </summary>
    public class RecentRoutesForm : Form
    {
        private readonly List<Route> routes;
        private ListView listViewRoutes;
        private Button buttonOK;
        private Button buttonCancel;

        public RecentRoutesForm(List<Route> routeList)
        {
            InitializeComponent();
            routes = routeList;
            foreach (Route route in routes)
            {
                // Rows are added in list order, so a row's index equals the route's index in
                // routes, which GetSelectedRoute relies on.
                listViewRoutes.Items.Add(new ListViewItem(new string[] { route.address, route.subnet, route.nexthop, route.metric, route.persistent, route.ifIndex }));
            }
        }

        /// <summary>
        /// Copies the chosen route into the given one.
        /// </summary>
        public void GetSelectedRoute(ref Route route)
        {
            // With nothing selected, the given route is left unchanged.
            if (listViewRoutes.SelectedIndices.Count == 0)
            {
                return;
            }
            // MultiSelect is off, so index 0 is the only selection.
            Route selected = routes[listViewRoutes.SelectedIndices[0]];
            route.address = selected.address;
            route.subnet = selected.subnet;
            route.nexthop = selected.nexthop;
            route.metric = selected.metric;
            route.persistent = selected.persistent;
            route.ifIndex = selected.ifIndex;
        }

        private void InitializeComponent()
        {
            this.listViewRoutes = new System.Windows.Forms.ListView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewRoutes
            // 
            this.listViewRoutes.Columns.Add("Destination", 100);
            this.listViewRoutes.Columns.Add("Subnet Mask", 100);
            this.listViewRoutes.Columns.Add("Next Hop", 100);
            this.listViewRoutes.Columns.Add("Metric", 50);
            this.listViewRoutes.Columns.Add("Persistent", 65);
            this.listViewRoutes.Columns.Add("Interface", 120);
            this.listViewRoutes.FullRowSelect = true;
            this.listViewRoutes.HideSelection = false;
            this.listViewRoutes.Location = new System.Drawing.Point(12, 12);
            this.listViewRoutes.MultiSelect = false;
            this.listViewRoutes.Name = "listViewRoutes";
            this.listViewRoutes.Size = new System.Drawing.Size(560, 200);
            this.listViewRoutes.TabIndex = 0;
            this.listViewRoutes.View = System.Windows.Forms.View.Details;
            this.listViewRoutes.DoubleClick += new System.EventHandler(this.listViewRoutes_DoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(416, 224);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Ok";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(497, 224);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // RecentRoutesForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 259);
            this.Controls.Add(this.listViewRoutes);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecentRoutesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recent IP Routes";
            this.ResumeLayout(false);
        }

        private void listViewRoutes_DoubleClick(object sender, EventArgs e)
        {
            // A double-click closes the dialog with OK, the same result as the Ok button.
            DialogResult = DialogResult.OK;
        }
    }
}
