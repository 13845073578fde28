using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IPConfig.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IPConfig.Tests
{
    /// <summary>
    /// Gives each test its own simulated host, settings folder and database folder, and drives the
    /// program's forms: pumping messages and answering the dialogs it opens.
    /// </summary>
    internal static class TestHost
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ipconfig-tests-" + Process.GetCurrentProcess().Id);
        public const string Address = "10.9.8.7";
        public const string Gateway = "10.9.8.1";

        static TestHost()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Directory.CreateDirectory(Path.Combine(Root, "registry/LocalMachine/system/currentcontrolset/services/tcpip/parameters/persistentroutes"));
        }

        /// <summary>The machine's connected adapter with a hardware address, as Mono reports it.</summary>
        public static NetworkInterface Ethernet
        {
            get
            {
                return NetworkInterface.GetAllNetworkInterfaces().First(n => n.OperationalStatus == OperationalStatus.Up && n.GetPhysicalAddress().ToString().Length == 12);
            }
        }

        public static int Index(NetworkInterface adapter)
        {
            return adapter.GetIPProperties().GetIPv4Properties().Index;
        }

        /// <summary>The adapter's caption in the tree: description and MAC in brackets.</summary>
        public static string Caption
        {
            get { return Ethernet.Description + " [" + Ethernet.GetPhysicalAddress() + "]"; }
        }

        /// <summary>
        /// A fresh host: every adapter of this machine, the connected one with Address/24 and a
        /// default route through Gateway, lo with 127.0.0.1; and fresh settings pointing at an empty
        /// database folder.
        /// </summary>
        public static string NewHost()
        {
            string folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            List<string> lines = new List<string>() { "context 1000" };
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = adapter.GetPhysicalAddress().ToString();
                lines.Add("adapter " + Index(adapter) + " " + adapter.Name + " " + (mac.Length > 0 ? mac : "-") + " 0 1 0 0");
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    lines.Add("address " + Index(adapter) + " 127.0.0.1 255.0.0.0 999");
                }
            }
            int index = Index(Ethernet);
            lines.Add("address " + index + " " + Address + " 255.255.255.0 2000");
            lines.Add("route 0.0.0.0 0.0.0.0 " + Gateway + " " + index + " 1 0");
            lines.Add("route 10.9.8.0 255.255.255.0 " + Address + " " + index + " 1 0");
            File.WriteAllLines(Path.Combine(folder, "host"), lines);
            Environment.SetEnvironmentVariable("IPCONFIG_HOST_STATE", Path.Combine(folder, "host"));
            // As on a first start: no saved settings.
            if (Directory.Exists(Path.Combine(Root, "data")))
            {
                Directory.Delete(Path.Combine(Root, "data"), true);
            }
            Settings.Default.Reload();
            Settings.Default.iPDatabaseFilePath = folder;
            // The host's static setup is already in the list, so the program does not offer it.
            IPConfig list = new IPConfig(Path.Combine(folder, Settings.Default.iPDatabaseFileName)) { IPConfigListView = new ListView(), configChanged = true };
            list.IPConfigListView.Items.Add(new ListViewItem(new[] { Address, Address + "/24", "255.255.255.0", Gateway, "1", "1", " ", "host" }));
            list.Write();
            return folder;
        }

        /// <summary>Processes messages until the condition holds; fails after ten seconds.</summary>
        public static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// While it lives, clicks the named button (else OK) of every message box and hands every other
        /// dialog to the given handler; the message boxes' texts are collected.
        /// </summary>
        public sealed class Dialogs : IDisposable
        {
            public readonly List<string> Messages = new List<string>();
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };

            public Dialogs(string button, Action<Form> handle = null)
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null && form.Visible)
                        {
                            Messages.Add((string)text.GetValue(form));
                            List<Button> buttons = form.Controls.OfType<Button>().ToList();
                            (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == button) ?? buttons.First(b => b.Text == "OK")).PerformClick();
                        }
                        else if (handle != null && form.Modal && form.Visible)
                        {
                            handle(form);
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        public static MainForm StartMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            WaitForFill(form);
            return form;
        }

        /// <summary>Waits until the tree's latest fill has finished.</summary>
        public static void WaitForFill(MainForm form)
        {
            Pump(() =>
            {
                Thread fill = Get<FillIfTree.Params>(form, "Params").myFillIfThread;
                return fill != null && !fill.IsAlive;
            });
        }

        public static TreeNode AdapterNode(MainForm form)
        {
            return form.treeViewInterfaces.Nodes.Count == 0 ? null
                : form.treeViewInterfaces.Nodes[0].Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.StartsWith(Caption));
        }

        public static List<string> AddressesShown(MainForm form)
        {
            return AdapterNode(form).Nodes.Cast<TreeNode>().Where(n => n.Text.StartsWith("IP Address")).Select(n => n.Text.Substring(n.Text.IndexOf(':') + 1)).ToList();
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Adds a row of eight columns to the program's IP configuration list and selects it.</summary>
        public static ListViewItem AddRow(MainForm form, string address, string mask, string gateway, string dns = " ")
        {
            ListView list = Get<ListView>(form, "listViewNetworks");
            ListViewItem item = list.Items.Add(new ListViewItem(new[] { address, address + "/24", mask, gateway, "1", "1", dns, "test" }));
            item.Selected = true;
            return item;
        }
    }
}
