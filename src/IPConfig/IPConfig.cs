namespace IPConfig
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Keeps the list of IP configurations in an XML file: one string array a row, holding its
    /// eight columns (address, address/prefix, mask, gateway, gateway metric, IP metric, DNS,
    /// comment).
    /// </summary>
    public class IPConfig
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<string[]>));

        public ListView IPConfigListView;
        public string IPConfigurationFile;
        public bool configChanged;

        public string ErrorMsg { get; private set; }

        public IPConfig(string file)
        {
            IPConfigurationFile = file;
        }

        /// <summary>
        /// Replaces the list's rows with the file's; a file that does not exist yet is an empty list.
        /// </summary>
        public bool Read()
        {
            IPConfigListView.Items.Clear();
            configChanged = false;
            if (!File.Exists(IPConfigurationFile))
            {
                return true;
            }
            try
            {
                using (StreamReader reader = new StreamReader(IPConfigurationFile))
                {
                    foreach (string[] row in (List<string[]>)serializer.Deserialize(reader))
                    {
                        IPConfigListView.Items.Add(new ListViewItem(row));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = "Reading of " + IPConfigurationFile + " failed: " + (ex.InnerException ?? ex).Message;
                return false;
            }
        }

        /// <summary>
        /// Saves the rows when configChanged is set.
        /// </summary>
        public bool Write()
        {
            if (!configChanged)
            {
                return true;
            }
            try
            {
                List<string[]> rows = new List<string[]>();
                foreach (ListViewItem item in IPConfigListView.Items)
                {
                    string[] row = new string[item.SubItems.Count];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = item.SubItems[i].Text;
                    }
                    rows.Add(row);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(IPConfigurationFile)));
                using (StreamWriter writer = new StreamWriter(IPConfigurationFile))
                {
                    serializer.Serialize(writer, rows);
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = "Writing of " + IPConfigurationFile + " failed: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The index of the row whose columns 0 to 5 joined equal the key, else -1.
        /// </summary>
        public int IndexOf(string key)
        {
            foreach (ListViewItem item in IPConfigListView.Items)
            {
                string itemKey = string.Empty;
                for (int i = 0; i < 6 && i < item.SubItems.Count; i++)
                {
                    itemKey += item.SubItems[i].Text;
                }
                if (itemKey == key)
                {
                    return item.Index;
                }
            }
            return -1;
        }
    }
}
